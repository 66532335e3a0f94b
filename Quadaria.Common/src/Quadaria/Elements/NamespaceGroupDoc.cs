namespace Quadaria.Elements
{
/// @brief
/// This namespace contains declarations of 1D and 2D structural
/// elements.
///
/// <img src="UML-overview-of-Quadaria-elements.png" alt="Quadaria class diagram" />
///
/// @dotfile "Quadaria Class Diagram" UML-overview-of-Quadaria-elements.3.dot
/// \pich
class NamespaceGroupDoc
    {
    }
}
