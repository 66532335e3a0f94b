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
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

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
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator()
		{
			this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		}

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t
	{
		private HandleRef swigCPtr;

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

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_BESOElem_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_BESOElem_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t
	{
		private HandleRef swigCPtr;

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

	public class SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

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

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_CalculationStep_p_t
	{
		private HandleRef swigCPtr;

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

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		protected SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t()
		{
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

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t
	{
		private HandleRef swigCPtr;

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

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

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

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_double_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t(global::System.IntPtr cPtr, bool futureUse)
		{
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

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t(global::System.IntPtr cPtr, bool futureUse)
		{
			this.swigCPtr = new HandleRef(this, cPtr);
		}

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

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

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

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_int_t__const_iterator obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

	public class SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t
	{
		private HandleRef swigCPtr;

		internal SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t(global::System.IntPtr cPtr, bool futureUse)
		{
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

		internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_LoadPoint_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_LoadPoint_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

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

		internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_Load_p_t obj)
		{
			return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
		}
	}

}
