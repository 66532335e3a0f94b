/*
 * Lets the TestQuadaria assembly use internal members, and declares an empty class in
 * Quadaria.Supports.
 */
using System.Runtime.CompilerServices;

[assembly:InternalsVisibleTo("TestQuadaria")]

namespace Quadaria.Supports
{
	class NamespaceDoc
  {
	  
  }
}
