/*
 * Wraps native object addresses in many distinct managed classes, so a native call that expects
 * one kind of pointer cannot be handed another without a compile error. Each class stores one
 * address, fixed at construction, in a HandleRef that also names the wrapper itself. It hands that
 * address out through getCPtr or swigRelease, and a null wrapper comes out as a zero pointer. The
 * classes share no state and need no call order: wrap an address once, then pass getCPtr's result
 * to native calls as often as needed. Nothing here allocates, reads or frees native memory.
 */
namespace feb
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Opaque handle to a native object. The managed side never reads or frees what it points at;
	/// it only passes the address back into native calls. Nothing here frees native memory, so
	/// dropping a wrapper leaves the native object as it was. No Equals or operator == is defined,
	/// so two wrappers around the same address compare unequal. To test whether two wrappers refer
	/// to the same native object, compare getCPtr(a).Handle with getCPtr(b).Handle.
	/// </summary>
	public class SWIGTYPE_p_std__u16string
	{
		/// <summary>
		/// Only the constructors assign this, and it is private, so the address stays fixed for the
		/// wrapper's whole lifetime.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// Being internal, only code in this assembly can attach an address. Code outside it can
		/// only subclass, and that base call lands in the protected constructor with a zero
		/// address. cPtr is not checked, so whatever value arrives is what every later native call
		/// receives.
		/// </summary>
		internal SWIGTYPE_p_std__u16string(global::System.IntPtr cPtr, bool futureUse)
		{
			// Passing this as the wrapper keeps the object reachable while a HandleRef to it is
			// being marshalled, so the garbage collector cannot collect it in the middle of a
			// native call. cPtr is stored as given; IntPtr.Zero is accepted and yields an empty
			// handle.
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// For subclasses only. It leaves the handle empty, so any native call made through such an
		/// instance receives a null pointer.
		/// </summary>
		protected SWIGTYPE_p_std__u16string()
		{
			// A null wrapper in the HandleRef means nothing is kept alive on its behalf, which is
			// harmless because the address is zero.
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Produces the value that is marshalled into native calls for this type.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__u16string obj)
		{
			// A null wrapper becomes a zero pointer instead of throwing, so an absent argument can
			// be passed as null. The native side then receives a null pointer and has to cope with
			// it.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Returns the same result as getCPtr. The class keeps no ownership flag, so nothing is
		/// cleared, and the wrapper stays usable and still holds the same address afterwards.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__u16string obj)
		{
			// Both branches yield a HandleRef struct by value, and HandleRef exposes no setters,
			// so a caller cannot alter the stored address through the returned copy.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Every class from here on repeats the SWIGTYPE_p_std__u16string pattern exactly: a fixed
	/// address, a null wrapper turned into a zero pointer, no ownership flag and no freeing. A
	/// change to that pattern has to be made in every class, or the wrappers will behave
	/// differently at the native boundary.
	/// </summary>
	public class SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t
	{
		/// <summary>
		/// Private, and assigned only in the two constructors below, so the address cannot be
		/// swapped after construction by this class or by any subclass.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// Example: wrapping an address such as 0x2000 gives a HandleRef whose Handle is 0x2000 and
		/// whose Wrapper is the new instance. getCPtr later returns exactly that pair.
		/// </summary>
		internal SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// A subclass that chains to this constructor has no way to set an address later, because
		/// the field is private to this class. Every native call made through such an object
		/// receives zero.
		/// </summary>
		protected SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// The parameter type makes the compiler reject wrappers of every other class in this
		/// namespace, even though all of them hold the same kind of HandleRef. A subclass instance
		/// is accepted and yields whatever address its base part holds.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Repeated calls return equal values, because the handle is only read and never cleared or
		/// replaced.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Reference equality and hash codes come from object. In a dictionary or set, two wrappers of
	/// one address therefore count as two keys, so key by getCPtr(x).Handle when the native object
	/// is what matters.
	/// </summary>
	public class SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t
	{
		/// <summary>
		/// The HandleRef refers back to this wrapper, so any reachable copy of it also keeps the
		/// wrapper reachable.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// Wrapping the same address twice creates two independent managed objects that forward the
		/// same pointer. Neither knows about the other.
		/// </summary>
		internal SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// A null argument and a wrapper built around IntPtr.Zero both give a zero Handle. The
		/// native side cannot tell the two cases apart.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// No member reports a size, element or state of the native object. All such access needs a
	/// native call that receives getCPtr's result.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Passing null is the way to supply an absent argument. The result has a zero Handle and a
		/// null Wrapper, so nothing is kept reachable for it.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// An iterator wrapper holds the address of an iterator object, not of the sequence it walks.
	/// Its getCPtr cannot stand in for the matching vector wrapper's getCPtr, and the compiler
	/// rejects passing one type where the other is expected.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator
	{
		/// <summary>
		/// Copying a reference to this wrapper does not copy the native object. Every variable
		/// holding the instance hands out the same address, so changes made natively through one
		/// are seen through all.
		/// </summary>
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Overload choice follows the argument's static type. A value held in a variable typed as
		/// object binds to none of these getCPtr methods without a cast.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The class is not sealed and has no virtual members. A derived class can add members but
	/// cannot change what getCPtr or swigRelease return for it.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// No finalizer or Dispose exists here. Creating many wrappers around one address costs
		/// only managed memory and leaves the native object untouched.
		/// </summary>
		internal SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// An instance made from an address references itself through its HandleRef. That cycle does
	/// not stop collection once nothing outside refers to the wrapper.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_BESOElem_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_BESOElem_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_BESOElem_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: getCPtr(null).Handle is IntPtr.Zero and getCPtr(null).Wrapper is null. For
		/// an instance built around 0x3000, Handle is 0x3000 and Wrapper is that instance.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_BESOElem_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_BESOElem_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The address is held as IntPtr, so its width follows the process. The same code serves 32-bit
	/// and 64-bit processes, and the address is never narrowed to int.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// No check is made that cPtr refers to a live object of the expected kind. A stale address
		/// is stored and forwarded exactly like a valid one.
		/// </summary>
		internal SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// This getCPtr and the next class's getCPtr have identical bodies but different parameter
	/// types, so an argument of one class cannot be passed to the other.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// The HandleRef gets no wrapper here. Unlike an instance made from an address, nothing is
		/// kept reachable through the handle during a native call.
		/// </summary>
		protected SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Like every class in this namespace, it has only the two constructors, one field and two
	/// static accessors. It stores no data of the native object.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Returns the handle copy held in the field, or a new zero handle for null. It never
		/// allocates native memory and never calls into native code itself.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Because no Dispose exists, a using statement cannot be applied to this type. The wrapper's
	/// lifetime is governed only by the garbage collector.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_CalculationStep_p_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// The HandleRef built here ties the address to this instance. During a platform invoke
		/// that takes the result of getCPtr, the marshaller keeps this wrapper from being
		/// collected.
		/// </summary>
		internal SWIGTYPE_p_std__vectorT_CalculationStep_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_CalculationStep_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_CalculationStep_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_CalculationStep_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// ToString comes from object and prints only the class name, not the address. For logging,
	/// read getCPtr(x).Handle instead.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Calling this does not make the wrapper unusable. getCPtr on the same instance afterwards
		/// still returns the same address.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Wrappers of this class and of the one before it are unrelated types, even though they hold
	/// the same field layout. The compiler will not convert one to the other.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t()
		{
			// A subclass built this way still passes through getCPtr without error. It simply
			// forwards IntPtr.Zero, so the native side must expect a null pointer from it.
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Equality between two wrappers compares references only. The same address seen through two
	/// instances compares unequal unless the Handles are compared.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// The null test is the only branch. A non-null instance always returns its stored field,
		/// whatever address that holds, zero included.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Holds exactly one address for its whole life. Pointing at a different native object requires
	/// a new wrapper built by the internal constructor.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// Construction touches no native state and cannot fail for any IntPtr value, so it is
		/// cheap enough to call per native result.
		/// </summary>
		internal SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Instances have no mutable members, so once constructed a wrapper answers getCPtr with the
	/// same value for as long as it exists.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: for wrappers a and b built around the same address 0x4000,
		/// getCPtr(a).Handle equals getCPtr(b).Handle, while a == b is false.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The class exposes no public way to obtain its address. getCPtr is internal, so code outside
	/// the assembly cannot read the pointer through this type.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_double_t__const_iterator
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_double_t__const_iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_double_t__const_iterator()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_double_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// The result is identical to getCPtr's for the same argument, including the zero handle
		/// for null, so either call can be used when marshalling.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_double_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Like its neighbours, it differs from SWIGTYPE_p_std__u16string only in its name and in the
	/// parameter types of its two static methods.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t(global::System.IntPtr cPtr, bool futureUse)
		{
			// The instance passed as the HandleRef's wrapper is this same object, so
			// getCPtr(x).Wrapper refers back to x.
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Nothing here guards against use after the native object is gone. The wrapper keeps returning
	/// the old address, and only the native side can know it is stale.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// A null check replaces a NullReferenceException. Callers that must reject null arguments
		/// need to check for themselves before calling this.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Holds no lock and no shared static state. Each instance depends only on its own field, set
	/// once in a constructor.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// The only constructor reachable from outside the assembly, through inheritance. It cannot
		/// take an address, so such instances always forward zero.
		/// </summary>
		protected SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// A wrapper of this class cannot stand in for an element or member of the native object. Only
	/// the address of the object itself is held.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_geom__Vertex_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_geom__Vertex_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: an instance built around IntPtr.Zero returns a zero Handle with the
		/// instance as Wrapper. getCPtr(null) returns a zero Handle with no Wrapper.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// No conversion operators are defined, so neither an IntPtr nor another wrapper type turns
	/// into this class implicitly or explicitly.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_int_t__const_iterator
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_int_t__const_iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_int_t__const_iterator()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_int_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// A second call is not special: there is no ownership flag to have been cleared, and the
		/// same handle comes back.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_int_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Wrapping the same address repeatedly produces distinct objects whose hash codes are based on
	/// the instance, not on the address.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t(global::System.IntPtr cPtr, bool futureUse)
		{
			// This HandleRef is the only state the instance holds. Every later getCPtr or
			// swigRelease call reads it back unchanged.
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The class defines no members that reach into native memory. Reading or changing what lies at
	/// the address always needs a native call.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_LoadPoint_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_LoadPoint_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_LoadPoint_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Returning a HandleRef rather than a bare IntPtr lets the marshaller keep the wrapper
		/// alive for the length of a native call.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_LoadPoint_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_LoadPoint_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The type carries no hint at run time of what the address holds. Only the static type tells
	/// callers which native calls may receive it.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Load_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Load_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Load_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Load_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// The same null handling as getCPtr: null maps to IntPtr.Zero with no wrapper.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Load_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// A value of this class holds an address only. Garbage collecting it leaves the native object
	/// where it was, still reachable through other wrappers or native code.
	/// </summary>
	public class SWIGTYPE_p_DofInfoNode
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_DofInfoNode(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// Zero address and null wrapper go together here, so the resulting HandleRef keeps nothing
		/// alive.
		/// </summary>
		protected SWIGTYPE_p_DofInfoNode()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_DofInfoNode obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_DofInfoNode obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Two constructors, one field and two accessors are the whole surface. Adding a member here
	/// does not add it to any other wrapper class.
	/// </summary>
	public class SWIGTYPE_p_JointState
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_JointState(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_JointState()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: for a subclass instance created through the protected constructor, getCPtr
		/// returns a Handle of IntPtr.Zero and a null Wrapper.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_JointState obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_JointState obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Instances hold no count or contents of their own. Asking how many items or which values lie
	/// at the address needs a native call.
	/// </summary>
	public class SWIGTYPE_p_LazyVectorT_LoadCaseElement_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_LazyVectorT_LoadCaseElement_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_LazyVectorT_LoadCaseElement_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_LazyVectorT_LoadCaseElement_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Nothing is cleared and no native code runs, so this call leaves the wrapper in exactly
		/// the state it had before.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_LazyVectorT_LoadCaseElement_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Because the class is public, other assemblies can name the type in their signatures. Only
	/// this assembly can give an instance a real address.
	/// </summary>
	public class SWIGTYPE_p_LazyVectorT_LoadCaseNode_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// A wrapper built from IntPtr.Zero still records itself as the HandleRef's wrapper, so
		/// getCPtr(x).Wrapper is x even though Handle is zero.
		/// </summary>
		internal SWIGTYPE_p_LazyVectorT_LoadCaseNode_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_LazyVectorT_LoadCaseNode_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_LazyVectorT_LoadCaseNode_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_LazyVectorT_LoadCaseNode_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// A single address per instance, the same as every class here. Callers needing several native
	/// objects keep one wrapper for each.
	/// </summary>
	public class SWIGTYPE_p_MKL_INT
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_MKL_INT(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_MKL_INT()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// The argument is read only. The wrapper and its handle stay as they were after the call.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_MKL_INT obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_MKL_INT obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Equality between wrappers is by reference. Comparing getCPtr(a).Handle with
	/// getCPtr(b).Handle is the only way shown here to test for one shared address.
	/// </summary>
	public class SWIGTYPE_p_Mat33
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_Mat33(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// The base for any subclass. Since swigCPtr is private, a subclass cannot supply an
		/// address of its own.
		/// </summary>
		protected SWIGTYPE_p_Mat33()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_Mat33 obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_Mat33 obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Like every wrapper here it defines no finalizer, so collection of the wrapper never runs
	/// cleanup code.
	/// </summary>
	public class SWIGTYPE_p_Mat33_GloLoc
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_Mat33_GloLoc(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_Mat33_GloLoc()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_Mat33_GloLoc obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Equivalent to getCPtr: the two method bodies match line for line, so choosing between
		/// them changes nothing at run time.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_Mat33_GloLoc obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Wrappers of this class and the class before it hold the same field layout, but the compiler
	/// treats them as unrelated types.
	/// </summary>
	public class SWIGTYPE_p_Mat33_LocGlo
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_Mat33_LocGlo(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_Mat33_LocGlo()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Null goes in, zero pointer comes out. A native function that dereferences its argument
		/// without checking would then read address zero.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_Mat33_LocGlo obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_Mat33_LocGlo obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// No public constructor exists. Code outside the assembly that needs an instance must derive
	/// from this class and gets a zero address.
	/// </summary>
	public class SWIGTYPE_p_MatBndReal
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// Stores cPtr without validation: any IntPtr value, zero or not, becomes this wrapper's
		/// permanent address.
		/// </summary>
		internal SWIGTYPE_p_MatBndReal(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_MatBndReal()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_MatBndReal obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_MatBndReal obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The type has no members that interpret the address. What lies there is read or written only
	/// through native calls given getCPtr's result.
	/// </summary>
	public class SWIGTYPE_p_idx_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_idx_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_idx_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_idx_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Returns the stored handle unchanged, so the address it carries equals the one passed to
		/// the internal constructor.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_idx_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// One address per instance. Holding several native objects means holding several wrappers,
	/// none of which knows about the others.
	/// </summary>
	public class SWIGTYPE_p_std__arrayT_double_3_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__arrayT_double_3_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__arrayT_double_3_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__arrayT_double_3_t obj)
		{
			// Worked case: for x built around 0x5000, getCPtr(x).Handle is 0x5000 on every call,
			// before and after any swigRelease(x).
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__arrayT_double_3_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Instances are independent of one another: wrappers around different addresses share no
	/// state, and neither do wrappers around the same one.
	/// </summary>
	public class SWIGTYPE_p_std__mapT_Beam3DCroSec_const_p_long_std__lessT_Beam3DCroSec_const_p_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__mapT_Beam3DCroSec_const_p_long_std__lessT_Beam3DCroSec_const_p_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// No address can be supplied, so native calls made with such an instance always see a null
		/// pointer.
		/// </summary>
		protected SWIGTYPE_p_std__mapT_Beam3DCroSec_const_p_long_std__lessT_Beam3DCroSec_const_p_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__mapT_Beam3DCroSec_const_p_long_std__lessT_Beam3DCroSec_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__mapT_Beam3DCroSec_const_p_long_std__lessT_Beam3DCroSec_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Being a class, a variable of this type may be null, and getCPtr turns that null into a zero
	/// pointer rather than throwing.
	/// </summary>
	public class SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// The parameter's type ties this method to its class. A wrapper from any other class here
		/// will not compile as the argument.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The wrapper does not copy or cache any contents of the native object. Each native call reads
	/// the object as it is at that moment.
	/// </summary>
	public class SWIGTYPE_p_std__mapT_Surface3DCroSec_const_p_long_std__lessT_Surface3DCroSec_const_p_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__mapT_Surface3DCroSec_const_p_long_std__lessT_Surface3DCroSec_const_p_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__mapT_Surface3DCroSec_const_p_long_std__lessT_Surface3DCroSec_const_p_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__mapT_Surface3DCroSec_const_p_long_std__lessT_Surface3DCroSec_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__mapT_Surface3DCroSec_const_p_long_std__lessT_Surface3DCroSec_const_p_t_t obj)
		{
			// Leaves the instance's field untouched, so a later getCPtr on it still reports the
			// same address.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Two instances made from one address are interchangeable when passed to native calls, because
	/// both hand out the same Handle.
	/// </summary>
	public class SWIGTYPE_p_std__mapT_Truss3DCroSec_const_p_long_std__lessT_Truss3DCroSec_const_p_t_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// Keeping the wrapper in the HandleRef is what lets a platform invoke hold the instance
		/// alive until the native call returns.
		/// </summary>
		internal SWIGTYPE_p_std__mapT_Truss3DCroSec_const_p_long_std__lessT_Truss3DCroSec_const_p_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__mapT_Truss3DCroSec_const_p_long_std__lessT_Truss3DCroSec_const_p_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__mapT_Truss3DCroSec_const_p_long_std__lessT_Truss3DCroSec_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__mapT_Truss3DCroSec_const_p_long_std__lessT_Truss3DCroSec_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// As with the other wrappers, dropping every reference to an instance has no effect on the
	/// native object it pointed at.
	/// </summary>
	public class SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: a null argument and a wrapper built around IntPtr.Zero both produce Handle
		/// equal to IntPtr.Zero. Only the Wrapper differs, null versus the instance.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// An instance only records an address. Output or other work on the native object happens only
	/// when native calls receive getCPtr's result.
	/// </summary>
	public class SWIGTYPE_p_std__ostream
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__ostream(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__ostream()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__ostream obj)
		{
			// Returns without side effects, so calling it while preparing several arguments has no
			// effect on ordering or state.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__ostream obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// A value of this type gives no managed view of the items at the address. Membership or size
	/// can only be learned from native calls.
	/// </summary>
	public class SWIGTYPE_p_std__setT_Element_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__setT_Element_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__setT_Element_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__setT_Element_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// The returned HandleRef is the same one getCPtr would give, so the native side receives
		/// the same address either way.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__setT_Element_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Like the rest, it holds a fixed address and does no work of its own beyond handing that
	/// address out.
	/// </summary>
	public class SWIGTYPE_p_std__setT_TriStreamTriangle_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__setT_TriStreamTriangle_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// Instances built this way always forward IntPtr.Zero, whatever a subclass later does,
		/// since the field is private.
		/// </summary>
		protected SWIGTYPE_p_std__setT_TriStreamTriangle_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__setT_TriStreamTriangle_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__setT_TriStreamTriangle_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The wrapper holds the address of the native object only. Any shared ownership lives in that
	/// native object, not in this class, which counts no references.
	/// </summary>
	public class SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t obj)
		{
			// Copying the returned handle does not add an owner on the native side. It is the same
			// address with the same wrapper reference.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Dropping a wrapper neither decrements nor increments anything natively, because the class
	/// has no finalizer and no Dispose.
	/// </summary>
	public class SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t obj)
		{
			// No native call is made, so whatever ownership the native object has is left exactly
			// as it was.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Shares its layout with the next class, but the two are separate types, so one cannot be
	/// passed where the other is expected.
	/// </summary>
	public class SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_const_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// The HandleRef pairs this instance with cPtr, and the pair cannot change once it is
		/// assigned.
		/// </summary>
		internal SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_const_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_const_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_const_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_const_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Wrappers of this class and the one just before hold equal field layouts but unrelated types.
	/// Only the matching getCPtr accepts each one.
	/// </summary>
	public class SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: for wrappers p of this class and q of the previous class, both built around
		/// 0x6000, getCPtr(p).Handle equals the Handle from q's getCPtr.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The wrapper does not enumerate. No indexer, count or iterator is defined, so items are
	/// reached only through native calls.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_ModelState_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_ModelState_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_ModelState_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_ModelState_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_ModelState_p_t obj)
		{
			// Same result as getCPtr for any argument. Nothing about ownership is transferred by
			// calling it.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Each instance forwards one fixed address. Updating what lies there is a native operation,
	/// and the wrapper does not notice it.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Quaternion_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Quaternion_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// Produces an instance whose HandleRef has neither wrapper nor address.
		/// </summary>
		protected SWIGTYPE_p_std__vectorT_Quaternion_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Quaternion_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Quaternion_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Holds no managed copy of the contents at its address, so nothing here goes stale relative to
	/// the native object. Only the address itself can.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_ReorderHandler__NodeInfo_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_ReorderHandler__NodeInfo_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_ReorderHandler__NodeInfo_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// A zero handle from a null argument lets callers pass an absent value without wrapping
		/// IntPtr.Zero themselves.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_ReorderHandler__NodeInfo_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_ReorderHandler__NodeInfo_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// A wrapper around one address says nothing about any other address. Related native objects
	/// each need their own wrapper.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Surface3DCroSecLayer_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Surface3DCroSecLayer_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Surface3DCroSecLayer_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Surface3DCroSecLayer_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Behaves identically to getCPtr, so a maintainer can treat any call to it as a read of
		/// the stored handle.
		/// </summary>
		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Surface3DCroSecLayer_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Has no ownership information. Whether the native object outlives this wrapper depends wholly
	/// on native code.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// Every cPtr is accepted, so this constructor cannot throw for a bad address. Problems
		/// surface only inside native calls.
		/// </summary>
		internal SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Instances created with the same address behave the same in native calls but remain distinct
	/// in managed equality and hashing.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Only this class and its subclasses bind here. Passing a wrapper of any other class in
		/// this namespace fails at compile time.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Holds no element values. Reading them needs a native call that receives the address from
	/// getCPtr.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_Vec2d_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Vec2d_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Vec2d_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Vec2d_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Vec2d_t obj)
		{
			// The null branch creates a fresh zero handle. The non-null branch returns a copy of
			// the stored one, with no other difference.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Like every class here, it wraps a single address and owns nothing at it.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t()
		{
			// A subclass constructed through this path forwards IntPtr.Zero for its whole life.
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// A distinct type from its neighbours even though the bodies match, so each native call can
	/// demand exactly this one.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: after y = new of this class around 0x7000, getCPtr(y) and swigRelease(y)
		/// both yield Handle 0x7000 with Wrapper y.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Keeps only an address. The native object's contents and lifetime are outside this class.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t obj)
		{
			// Returns the stored handle or a zero one for null. No flag or field changes.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Collecting this wrapper drops no native reference, because it holds none to drop. Ownership
	/// stays with native code.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// cPtr is stored as given and tied to this instance, so it is the value every later
		/// getCPtr on this instance returns.
		/// </summary>
		internal SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__shared_ptrT_ModelState_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Dropping this wrapper never destroys any native item, because the class frees nothing at its
	/// address.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_BoundaryCondition_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_BoundaryCondition_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_BoundaryCondition_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// A null argument maps to a zero pointer. A non-null one maps to its fixed stored address.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_BoundaryCondition_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_BoundaryCondition_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Same shape as every class here: one fixed address, no ownership flag, no cleanup.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_Eccentricity_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_Eccentricity_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_Eccentricity_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Eccentricity_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Eccentricity_t_t obj)
		{
			// Does not give up or transfer anything. The wrapper and the native object both stay
			// as they were.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Distinct from the other wrapper types only in name, which is enough for the compiler to keep
	/// their addresses apart.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_ElementCroSec_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_ElementCroSec_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// The handle built here has no wrapper, so the marshaller keeps nothing alive for it
		/// during a native call.
		/// </summary>
		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_ElementCroSec_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_ElementCroSec_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_ElementCroSec_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Hands out the address it was built with and nothing else. No state of the native object is
	/// read here.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Worked case: for an instance e built around 0x8000, getCPtr(e).Handle is 0x8000, and
		/// getCPtr of a subclass instance built without an address is IntPtr.Zero.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Holds no managed copy of the items at its address, so their values are never read or changed
	/// by this class.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_Joint_const_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_Joint_const_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_Joint_const_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Joint_const_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Joint_const_t_t obj)
		{
			// Returns what getCPtr returns. The instance can still be passed to native calls
			// afterwards.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// An instance is a separate type from the class its name mentions. Neither can be passed where
	/// the other's getCPtr is expected.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// With no address supplied, every native call through such an instance receives a null
		/// pointer.
		/// </summary>
		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Holds one address and frees nothing, so dropping the wrapper leaves every native item at
	/// that address in place.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_Material_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_Material_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_Material_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Only instances of this class or its subclasses are accepted, and null becomes a zero
		/// pointer.
		/// </summary>
		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Material_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Material_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Each wrapper stands for one native object. Wrapping it again yields a second managed object
	/// that forwards the same address.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_Node_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_Node_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_Node_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Node_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Node_t_t obj)
		{
			// No ownership flag exists to clear, so the result equals getCPtr's for the same
			// argument.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Collection of the wrapper has no native effect. Whatever lives at the address is unaffected.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__unique_ptrT_ShellMesh_t_t
	{
		private HandleRef swigCPtr;

		/// <summary>
		/// Any IntPtr is accepted and kept, so a zero or stale address is forwarded to native calls
		/// exactly as a valid one would be.
		/// </summary>
		internal SWIGTYPE_p_std__vectorT_std__unique_ptrT_ShellMesh_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__unique_ptrT_ShellMesh_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__unique_ptrT_ShellMesh_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__unique_ptrT_ShellMesh_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// The wrapper holds no managed view of the items at its address. Reaching any of them needs
	/// native calls.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t obj)
		{
			// Worked case: getCPtr(null) gives IntPtr.Zero with a null Wrapper. An instance built
			// around 0x9000 gives 0x9000 with itself as Wrapper.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	/// <summary>
	/// Like all the others, it keeps one fixed address in a HandleRef, has no ownership flag and
	/// never frees anything.
	/// </summary>
	public class SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t obj)
		{
			// Ends the same way as every other wrapper here: the stored handle for an instance, a
			// fresh zero handle for null, and no change to the wrapper.
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

}
