using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Quadaria.Models;
using Quadaria.Materials;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.CrossSections;
using Quadaria.Nodes;
using System.Linq;
using Grasshopper.GUI.Canvas;
using System.Windows.Forms;
using Rhino.Display;
using Quadaria.GUI;
using System.Security.AccessControl;
using Quadaria.Geometry;
using feb;
using System.Runtime.Serialization;

namespace Quadaria.Elements
{
	/// <summary>
	/// KnownType lets the DataContract serializer restore the listed subclasses when they are
	/// stored in fields typed as GrassElement.
	/// </summary>
	[Serializable]
	[DataContract]
	[KnownType(typeof(GrassShell))]
	[KnownType(typeof(GrassElementStraightLine))]
	[KnownType(typeof(GrassBeam))]
	public abstract class GrassElement : System.ICloneable
	{
		#region data
		[DataMember] ModelElement _mod_element; // every element belongs to a modelelement
		[DataMember] protected List<int> _node_inds; // The two point reference for the beam.
		[DataMember] protected List<Point3d> _points; // Points to be referenced by _node_inds. These points are not checked for uniqueness.
		[DataMember] string _id = ""; // Element identifier, only used for identifying elements during the post processing phase.
		[DataMember] int _parent_ind = -1; // index of the 0D, 1D or 2D from which the beam has been derived

		[DataMember] Vector3d ecce_loc_; // element eccentricity expressed in local element coordinates
		[DataMember] Vector3d ecce_glo_; // element eccentricity expressed in zero coordinates
		[DataMember] bool _has_eccent; // if true, the element has an eccentricity
		[DataMember] Vector3d _z_ori; // element can define its local z axis

		[DataMember] bool _z_ori_given; // The fem mesh should respect this beams z cro sec orientation if this is true.

		[DataMember] bool bending_stiff_ = true;
		[DataMember] bool _is_active = true;
		[DataMember] bool _is_visible = true; // if true, this element is displayed in the model viewport

		[DataMember] double _modified_height = -1;
		[DataMember] double _modified_thickness = -1;
		[DataMember] private bool _can_buckle = true;

		[DataMember] double nII_; // 2-nd order stability indicator
		#endregion

		public abstract Object Clone();

		public GrassElement() { }

		/// <summary>
		/// Copies geometry lists into new lists, so later edits do not reach other. The model
		/// element, parent index, bending stiffness, modified height and thickness, and nII are not
		/// copied. Null lists in other leave this object's lists unchanged.
		/// </summary>
		public void Copy(GrassElement other)
		{
			if(object.ReferenceEquals(this,other))
				return;
			if(other.points != null)
				this._points = new List<Point3d>(other.points);
			if(other.nodeInds != null)
				this._node_inds = new List<int>(other.nodeInds);
			this._is_active = other._is_active;
			this._is_visible = other._is_visible;
			this._id = other._id;
			this._z_ori = other._z_ori;
			this._z_ori_given = other._z_ori_given;
			this.ecce_loc_ = other.ecce_loc_;
			this.ecce_glo_ = other.ecce_glo_;
			this._has_eccent = other._has_eccent;
			this._can_buckle = other._can_buckle;
		}

		/// <summary>
		/// The clone drops its own points and shares the node index list object of mod_elem rather
		/// than copying it. Changing one list changes the other.
		/// </summary>
		public virtual Object Clone(ModelElement mod_elem)
		{
			GrassElement other = (GrassElement)this.Clone();
			other._mod_element = mod_elem;
			other._points = null;
			other._node_inds = mod_elem._node_inds;
			return other;
		}

		#region properties
		public List<Point3d> points
		{
			get { return this._points; }
		}

		public List<int> nodeInds
		{
			get { return this._node_inds; }
		}

		public virtual bool canBuckle
		{
			get { return this._can_buckle; }
			set { this._can_buckle = value; }
		}

		public virtual double nII
		{
			get { return this.nII_; }
			set { this.nII_ = value; }
		}

		public virtual bool bending_stiff
		{
			get { return this.bending_stiff_; }
			set { this.bending_stiff_ = value; }
		}

		/// <summary>
		/// The first time either eccentricity is set, the other one is reset to zero and the flag
		/// is raised. Later sets change only the targeted vector, so both may then be non-zero. The
		/// value is stored as a new vector.
		/// </summary>
		public virtual Vector3d ecce_loc
		{
			get { return this.ecce_loc_; }
			set
			{
				if (!this._has_eccent)
				{
					this.ecce_glo_ = new Vector3d(0, 0, 0);
					this._has_eccent = true;
				}
				this.ecce_loc_ = new Vector3d(value);
			}
		}

		public virtual Vector3d ecce_glo
		{
			get { return this.ecce_glo_; }
			set
			{
				if (!this._has_eccent)
				{
					this.ecce_loc_ = new Vector3d(0, 0, 0);
					this._has_eccent = true;
				}
				this.ecce_glo_ = new Vector3d(value);
			}
		}

		public bool hasEccent
		{
			get { return this._has_eccent; }
		}

		public virtual double modified_height
		{
			get { return this._modified_height; }
			set { this._modified_height = value; }
		}

		public virtual double modified_thick
		{
			get { return this._modified_thickness; }
			set { this._modified_thickness = value; }
		}

		/// <summary>
		/// Any assignment, including a zero vector, marks the orientation as given. No member shown
		/// here clears that mark.
		/// </summary>
		public virtual Vector3d z_ori
		{
			get { return this._z_ori; }
			set {
				this._z_ori = value;
				this._z_ori_given = true;
			}
		}

		public bool z_ori_given
		{
			get { return this._z_ori_given; }
		}

		public virtual bool is_active
		{
			get { return this._is_active; }
			set { this._is_active = value; }
		}

		public virtual int parent_ind
		{
			get { return this._parent_ind; }
			set { this._parent_ind = value; }
		}

		public ModelElement mod_element
		{
			get { return this._mod_element; }
		}

		/// <summary>
		/// The cross section and material both come from the model element. They are null until a
		/// model element is attached.
		/// </summary>
		public Quadaria.CrossSections.CroSec crosssection
		{
			get
			{
				if (_mod_element == null)
					return null; else
					return this._mod_element.crossection;
			}
		}

		public FemMaterial material
		{
			get
			{
				if (_mod_element == null)
					return null; else
					return this._mod_element.material;
			}
		}

		public bool IsValid
		{
			get { return true; }
		}

		public bool is_visible
		{
			get { return this._is_visible; }
			set { this._is_visible = value; }
		}

		/// <summary>
        /// Gets or sets the identifier for this instance.
        /// </summary>
        public virtual string id
        {
            get { return this._id; }
            set { this._id = value; }
        }

		public BoundingBox BoundingBox
		{
			get { return new BoundingBox(0,0,0,5,5,5); }
		}

		#endregion

		/// <summary>
		/// Follows parent indices until it reaches a negative one. Every index met must be valid in
		/// elems, and the chain must not loop. Example: parent 3, elems[3] has parent 1, and
		/// elems[1] has parent -1. The result is ["3","1"].
		/// </summary>
		public List<string> parent_inds(List<GrassElement> elems)
		{
			List<string> inds = new List<string>();
			// we use the index as string key because it seems to be more robust.
			int act_ind = this._parent_ind;
			while (act_ind >= 0)
			{
				inds.Add(act_ind.ToString());
				act_ind = elems[act_ind]._parent_ind;
			}
			return inds;
		}

		public abstract void preview(IGH_PreviewArgs args, List<Node> node, bool selected);

		public abstract bool accepts(CroSec crosec);

		/// <summary>
		/// By default nothing is snapped: the method returns success with an empty message.
		/// </summary>
		public virtual bool snapElement(List<Node> nodes, NKDTree kdtree, out string msg)
		{
			msg = "";
			return true;
		}
	}
}
