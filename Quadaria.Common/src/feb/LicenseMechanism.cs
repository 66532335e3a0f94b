/*
 * License mechanisms: lic_node_locked is 0 and lic_floating is 1.
 */
namespace feb {

public enum LicenseMechanism {
  lic_node_locked,
  lic_floating
}

}
