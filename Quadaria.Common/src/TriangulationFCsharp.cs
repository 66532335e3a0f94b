/*
 * Wraps a native triangulation library through P/Invoke. The constructor points the DLL search
 * path at the plugin directory, loads mmg.dll and then TriangulationF.dll, and creates one native
 * object whose handle sits in a readonly field. Every public method passes that handle as its
 * first argument, and the finalizer releases it. Methods that return arrays first ask the native
 * side for a count, size a managed array from that count, and let the native side fill it. Some
 * methods return native status codes unchanged, while Triangulate turns any nonzero code into an
 * exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

public class TriangulationFCsharp
{
    /// <summary>
    /// Each import names TriangulationF.dll; the constructor loads that library explicitly
    /// beforehand, so these calls resolve against the module already in the process.
    /// </summary>
    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void createtriangulationF(out IntPtr a);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void deletetriangulationF(IntPtr a);

    /// <summary>
    /// The managed name differs from the native export; calls bind to the exported symbol
    /// "commitHash".
    /// </summary>
    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "commitHash")]
    static extern void commitHashTriangulationF(IntPtr a, IntPtr dest);

    /// <summary>
    /// data holds 2·npoints doubles; npoints is computed by the caller in setBoundary, not by the
    /// marshaller.
    /// </summary>
    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setboundarytriangulationF(IntPtr a, int npoints, double[] data, int[] vertexids);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int requirevertextriangulationF(IntPtr a, double x, double y, int id);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int requirecornertriangulationF(IntPtr a, double x, double y, int id);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void addHoletriangulationF(IntPtr a, int npoints, double[] data, int[] ids);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int setVerticesConstraintstriangulationF(IntPtr a, double[] vertices, int nvertices, int[] constraints, int nconstraints);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int triangulatetriangulationF(IntPtr a, double desiredDistance);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int nverticestriangulationF(IntPtr a);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int ntrianglestriangulationF(IntPtr a);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int nvertices3dtriangulationF(IntPtr a);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int ntriangles3dtriangulationF(IntPtr a);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void verticestriangulationF(IntPtr a, double[] buffer);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int trianglestriangulationF(IntPtr a, int[] buffer);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int vertices3dtriangulationF(IntPtr a, double[] buffer);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int normals3dtriangulationF(IntPtr a, double[] buffer);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int triangles3dtriangulationF(IntPtr a, int[] buffer);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int writeobjtriangulationF(IntPtr a, string filename);

    /// <summary>
    /// The managed name says msh, but the call binds to the native export
    /// savemmgtofileTriangulationF.
    /// </summary>
    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "savemmgtofileTriangulationF")]
    static extern int writemshtriangulationF(IntPtr a, string filename);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int writeobjstriangulationF(IntPtr a, string filename);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int writesvgtriangulationF(IntPtr a, string filename);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void imagedatatriangulationF(IntPtr a, byte[] buffer);

    /// <summary>
    /// The managed name carries an extra 's'; EntryPoint binds it to getvertexidstriangulationF.
    /// </summary>
    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "getvertexidstriangulationF")]
    static extern int getvertexidsstriangulationF(IntPtr a, int[] buffer);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int refinewithmetrictriangulationF(IntPtr a, double[] solution, int dimension, double scalarFactor);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int refinewithmetricstriangulationF(IntPtr a, double[] solution, int dimension);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int remeshstriangulationF(IntPtr a, double desiredDistance);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void promoteverticestosurfacetriangulationF(IntPtr a, double[] coords);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setnormalstriangulationF(IntPtr a, double[] normals);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setmetrictensortriangulationF(IntPtr a, double[] normals, double scalarFactor);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void refinewithlevelstriangulationF(IntPtr a, double[] levels, double[] solution);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int eulerCharacteristictriangulationF(IntPtr a);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setGradationtriangulationF(IntPtr a, double grad);

    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void sethausdtriangulationF(IntPtr a, double grad);

    /// <summary>
    /// Native query returning an int flag; the private bool ispromotedto3d() at the end converts it
    /// and is overloaded on this name.
    /// </summary>
    [DllImport("TriangulationF.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int ispromotedto3d(IntPtr a);

    /// <summary>
    /// Used only by the LoadLibrary call in the constructor; the DllImport attributes repeat the
    /// literal.
    /// </summary>
    const string nativeLibname = "TriangulationF.dll";

    /// <summary>
    /// SetDllDirectory changes the DLL search path for the whole process, which affects how
    /// dependencies are found during the following LoadLibrary calls.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    static extern bool SetDllDirectory(string lpPathName);
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    static extern IntPtr LoadLibrary([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string lpFileName);
    
    /// <summary>
    /// Native object handle, assigned only through the out argument in the constructor; it stays
    /// IntPtr.Zero if the constructor throws first, which the finalizer tests.
    /// </summary>
    readonly IntPtr a = IntPtr.Zero;
    public TriangulationFCsharp()
    {
        // Both directories come from the same PluginPath call; mmg.dll is loaded before
        // TriangulationF.dll.
        string mydir = Quadaria.Utilities.PathUtil.PluginPath();
        string pluginPath = Quadaria.Utilities.PathUtil.PluginPath();
        SetDllDirectory(mydir);
        if (LoadLibrary("mmg.dll") == IntPtr.Zero)
        {
            // The error code is read right after the failed LoadLibrary, before any other call can
            // overwrite it; SetLastError = true on the import makes it available here.
            int lastWin32Error = Marshal.GetLastWin32Error();
            // The Win32Exception becomes the inner exception, and the raw code is also stored in
            // its Data dictionary.
            System.ComponentModel.Win32Exception win32 = new(lastWin32Error);
            win32.Data.Add("LastWin32Error ", lastWin32Error);
            throw new Exception("can't load DLL mmg.dll (or one of its dependencies) which I expected in " + mydir, win32);
        }
        SetDllDirectory(pluginPath);
        if (LoadLibrary(nativeLibname) == IntPtr.Zero)
        {
            int lastWin32Error = Marshal.GetLastWin32Error();
            System.ComponentModel.Win32Exception win32 = new(lastWin32Error);
            win32.Data.Add("LastWin32Error ", lastWin32Error);
            throw new Exception("can't load DLL TriangulationF.dll (or one of its dependencies) which I expected in " + pluginPath, win32);
        }
        // From here on the handle is nonzero, and the finalizer owns its release.
        createtriangulationF(out a);
    }

    /// <summary>
    /// The class has no Dispose method, so the native object lives until the garbage collector
    /// finalizes this wrapper, and the finalizer then runs on the finalizer thread.
    /// </summary>
    ~TriangulationFCsharp()
    {
        if (a != IntPtr.Zero)
        {
            deletetriangulationF(a);
        }
    }

    /// <summary>
    /// 	 returns the version of Triangulation.dll as the hash
    /// 	 value of the git commit from which it was compiled.
    /// </summary>
    /// <returns>the hash value string</returns>
    public string commitHash()
    {
        // Fixed 41-byte buffer (40 hash characters plus terminating zero), pinned so the native
        // side writes to an address that cannot move. PtrToStringAnsi reads up to the first zero byte.
        GCHandle h = GCHandle.Alloc(new byte[41], GCHandleType.Pinned);
        IntPtr b = h.AddrOfPinnedObject();
        commitHashTriangulationF(a, b);
        string s = Marshal.PtrToStringAnsi(b);
        // The handle must be freed after the string has been copied out; otherwise the 41-byte
        // buffer stays pinned for the life of the process.
        h.Free();
        return s;
    }

    /******************************************************************************
	* Point insertion.
	*****************************************************************************/

    /// <summary>
    /// set coordinates of polygon vertices.
    /// </summary>
    /// <param name="vertices">alternating sequence of x and y coordinates</param>
    /// <param name="vertexids">for each point in the contour an id which will be given to the corresponding new 2d vertex</param>
    public void setBoundary(double[] vertices, int[] vertexids)
    {
        // Integer division drops a trailing unpaired value: 7 doubles give 3 points, and the
        // seventh value is ignored.
        int npoints = vertices.Length / 2;
        setboundarytriangulationF(a, npoints, vertices, vertexids);
        // Keeps vertices reachable until the native call has returned.
        GC.KeepAlive(vertices);
    }

    /// <summary>
    /// for each vertex in an original contour one or more new 2d-vertices are generated (e.g. on quads, or on edges whose length
    /// exceeds the size of a cell). This can be used to retrieve the information which id has been given to each new vertex.
    /// </summary>
    public int[] getVertexIds()
    {
        // The buffer is sized for whichever mesh is current: after promotion it uses the 3d vertex
        // count, otherwise the 2d count. For example, an unpromoted mesh with 120 vertices gets a
        // 120-element array.
        int nvertices = ispromotedto3d() ? nvertices3d() : this.nvertices();
        int[] vertexids = new int[nvertices];
        // The native return value is discarded; the array is returned as filled.
        getvertexidsstriangulationF(a, vertexids);
        return vertexids;
    }

    /// <param name="data">alternating sequence of x and y coordinates</param>
    /// <param name="ids">for each polygon the corresponding id</param>
    public void addHole(double[] data, int[] ids)
    {
        // The point count is derived as in setBoundary, so an odd-length array loses its last
        // value.
        addHoletriangulationF(a, data.Length / 2, data, ids);
        GC.KeepAlive(data);
    }

    /// <summary>
    /// perform the 2d triangulation step with the polygons specified previously.
    /// Returns 0 on success and throws on any other error code.
    /// </summary>
    public int Triangulate(double desiredDistance = -1.0)
    {
        // desiredDistance is passed unchanged, including the -1.0 default.
        int errorcode = triangulatetriangulationF(a, desiredDistance);
        if (errorcode == 0)
        {
            // A successful call therefore always returns 0.
            return errorcode;
        }

        // Code 101 gets a specific message about the target edge size; every other nonzero code
        // falls through to the generic exception below.
        if (errorcode == 101)
        {
            throw new Exception("Target mesh edge size too large to resolve topology correctly. "
            + "Please decrease the target mesh edge size.");
        }

        throw new Exception("Unknown error with code " + errorcode + " occured during first pass meshing. Please file a bug report.");
    }

    public int RemeshS(double desiredDistance = -1.0)
    {
        // Unlike Triangulate, the native code is returned as is and nothing is thrown.
        return remeshstriangulationF(a, desiredDistance);
    }

    /// <returns>number of vertices in the 3d mesh</returns>
    public int nvertices3d()
    {
        return nvertices3dtriangulationF(a);
    }

    /// <returns>number of triangles in the 3d mesh</returns>
    public int ntriangles3d()
    {
        return ntriangles3dtriangulationF(a);
    }

    public double[] vertices3d()
    {
        // Three doubles per 3d vertex: 50 vertices give a 150-element array.
        int nvertices = nvertices3dtriangulationF(a);
        double[] vertices = new double[3 * nvertices];
        vertices3dtriangulationF(a, vertices);
        return vertices;
    }

    public double[] normals3d()
    {
        // Sized like vertices3d, one three-component normal for each 3d vertex.
        int nvertices = nvertices3dtriangulationF(a);
        double[] normals = new double[3 * nvertices];
        normals3dtriangulationF(a, normals);
        return normals;
    }

    /// <returns>number of vertices in the 2d mesh</returns>
    public int nvertices()
    {
        return nverticestriangulationF(a);
    }

    /// <returns>number of triangles in the 2d mesh</returns>
    public int ntriangles()
    {
        return ntrianglestriangulationF(a);
    }

    /// <summary>
    /// x followed by y
    /// </summary>
    /// <returns>alternating sequence of the x, y coordinates of the triangles mesh vertices</returns>
    public double[] vertices()
    {
        // Two doubles per 2d vertex, x before y: 40 vertices give 80 values.
        int nvertices = nverticestriangulationF(a);
        double[] vertices = new double[2 * nvertices];
        verticestriangulationF(a, vertices);
        return vertices;
    }

    public int EulerCharacteristic()
    {
        return eulerCharacteristictriangulationF(a);
    }

    /// <returns>triples of vertices constituting the triangles in the 2d mesh. vertex numbering is zero-based.</returns>
    public int[] triangles()
    {
        // Three zero-based vertex indices per triangle: 10 triangles give 30 ints.
        int ntriangles = ntrianglestriangulationF(a);
        int[] triangles = new int[3 * ntriangles];
        trianglestriangulationF(a, triangles);
        return triangles;
    }

    /// <returns>triples of vertices constituting the triangles in the 3d mesh. vertex numbering is zero-based.</returns>
    public int[] triangles3d()
    {
        // Uses the 3d triangle count, so the indices refer to the array returned by vertices3d.
        int nTriangles3d = ntriangles3dtriangulationF(a);
        int[] triangles = new int[3 * nTriangles3d];
        triangles3dtriangulationF(a, triangles);
        return triangles;
    }

    public void WriteObj(string filename)
    {
        // The native return value is dropped here, whereas WriteMsh passes its code back.
        writeobjtriangulationF(a, filename);
    }

    /// <summary>
    /// The Mmg mesh format is an internal format to describe a mesh.
    /// </summary>
    public int WriteMsh(string filename)
    {
        return writemshtriangulationF(a, filename);
    }

    public void WriteObjS(string filename)
    {
        // Exports through a separate native entry point from WriteObj; its return value is also
        // dropped.
        writeobjstriangulationF(a, filename);
    }

    public void WriteSvg(string filename)
    {
        writesvgtriangulationF(a, filename);
    }

    /// <param name="dimension">is 0 or 3.</param>
    public int refineWithMetric(double[] solution, int dimension, double scalarFactor)
    {
        // All return codes reach the caller unchanged, including 100 and 102; nothing here throws.
        int retcode = refinewithmetrictriangulationF(a, solution, dimension, scalarFactor);
        if (retcode == 100)
        {
            return retcode;
        }

        if (retcode == 102)
        {
            return retcode;
        }

        GC.KeepAlive(solution);
        return retcode;
    }

    /// <summary>
    /// Each overload calls promoteverticestosurface first and then sets further per-vertex data in
    /// a fixed order: normals, then the metric tensor.
    /// </summary>
    public void promoteVerticesToSurface(double[] coords)
    {
        promoteverticestosurfacetriangulationF(a, coords);
        GC.KeepAlive(coords);
    }

    public void promoteVerticesToSurface(double[] coords, double[] normals)
    {
        promoteverticestosurfacetriangulationF(a, coords);
        // Normals are set only after the coordinates have been promoted.
        setnormalstriangulationF(a, normals);
        GC.KeepAlive(coords);
        GC.KeepAlive(normals);
    }

    public void promoteVerticesToSurface(double[] coords, double[] normals, double[] metricTensor, double scalarFactor)
    {
        promoteverticestosurfacetriangulationF(a, coords);
        setnormalstriangulationF(a, normals);
        // The metric tensor comes last, together with its scalar factor.
        setmetrictensortriangulationF(a, metricTensor, scalarFactor);
        GC.KeepAlive(coords);
        GC.KeepAlive(normals);
        GC.KeepAlive(metricTensor);
    }

    public void refineWithLevels(double[] levels, double[] solution)
    {
        // Both arrays go to one native call and are kept alive until it returns.
        refinewithlevelstriangulationF(a, levels, solution);
        GC.KeepAlive(levels);
        GC.KeepAlive(solution);
    }

    public int requireVertex(double x, double y, int id)
    {
        // The native result for the required vertex is returned unchanged; requireCorner below
        // does the same.
        return requirevertextriangulationF(a, x, y, id);
    }

    public int requireCorner(double x, double y, int id)
    {
        return requirecornertriangulationF(a, x, y, id);
    }

    public void setGradation(double grad)
    {
        // The value is forwarded without any range check.
        setGradationtriangulationF(a, grad);
    }

    public void setHausdorff(double haus)
    {
        // Forwarded without validation to the native Hausdorff setter.
        sethausdtriangulationF(a, haus);
    }

    public int RefineWithMetricS(double[] solution, int dimension)
    {
        // Works like refineWithMetric without a scalar factor; the native code is returned
        // unchanged.
        int retcode = refinewithmetricstriangulationF(a, solution, dimension);
        GC.KeepAlive(solution);
        return retcode;
    }

    bool ispromotedto3d()
    {
        // Any nonzero native value maps to true and 0 maps to false.
        return Convert.ToBoolean(ispromotedto3d(a));
    }
}
