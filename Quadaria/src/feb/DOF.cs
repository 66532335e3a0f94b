/*
 * Numbers a node's six degrees of freedom from 0 to 5. The last member, n_dofs, equals 6, their
 * count.
 */
namespace feb
{
    public enum DOF:int
    {
        x_t,
        y_t,
        z_t,
        x_r,
        y_r,
        z_r,
        n_dofs
    };
		
}
