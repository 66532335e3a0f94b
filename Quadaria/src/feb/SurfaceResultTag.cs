namespace feb
{
    /// <summary>
    /// Member order gives the enum values, so new tags belong at the end to keep any stored or
    /// indexed values stable.
    /// </summary>
    public enum SurfaceResultTag
    {
        eps1,//principle strains 
        eps2,
        sig1,//principle stresses
        sig2,
        sigV,// Mises' criteria
        epsPrinc,//direction of the prinicple strains
        sigPrinc, //direction of principle stresses
        disp, //Displacement
        util, //Normalized Utilization
        m1,
        m2,
        thickness,
        nRes,
        mRes,
        vRes,
        displaced_position,
        /// <summary>
        /// Signed variants of von Mises stress and utilization.
        /// </summary>
        sigV_signed,
        util_signed,
        stress_cauchy_max,
        stress_cauchy_min_abs,
        resistance_verification,
        displacement_abs,
        stress_moment_max,
        stress_moment_min
    };
}
