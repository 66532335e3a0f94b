namespace Quadaria.Results.ShellSection
{
    /// <summary>
    /// The results along a shell section: displacements (global X, Y, Z and length), section
    /// forces (N, M, V in the section's tangent t and normal n directions), strains and stresses.
    /// The names make the configuration keys of the result colours (shellsec_pos_N_tt_color...).
    /// </summary>
    public enum ShellSecResult
    {
        X,
        Y,
        Z,
        DispLen,
        N_tt,
        N_nn,
        N_tn,
        M_tt,
        M_nn,
        M_tn,
        V_t,
        V_n,
        Eps_tt,
        Eps_nn,
        Eps_tn,
        Sig_tt,
        Sig_nn,
        Sig_tn,
    }

    /// <summary>
    /// Where the results drawn along a section are taken from: the mesh faces (elements) or the
    /// mesh vertices.
    /// </summary>
    public enum ShellSectionBaseObject
    {
        Element,
        Vertex,
    }
}
