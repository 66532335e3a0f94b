namespace Quadaria.CrossSections
{
    // 	/*! \brief Visitor pattern for the Cross-Sections inheritance tree.
    // 	 * 
    // 	 *  The default implementations do nothing (visitor_inactive). 
    // 	 *  This is done for saving subclasses from having to implement all methods 
    // 		of their abstract superclasses.*/
    public class CroSecVisitor
    {
        public virtual void VisitCroSecBeam(CroSec_Beam beam) { }
        public virtual void VisitCroSecShell(CroSec_Shell shell) { }
        public virtual void VisitCroSecJoint(CroSec_Joint joint) { }
        public virtual void VisitCroSecSpring(CroSec_Spring spring) { }
    }
}
