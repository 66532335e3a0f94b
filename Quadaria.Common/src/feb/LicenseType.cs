/*
 * License types numbered from 0 in declaration order, up to 7.
 */
namespace feb {

public enum LicenseType {
  lic_not_required,
  lic_free,
  lic_trial,
  lic_student,
  lic_pro,
  lic_developer,
  lic_workshop,
  open_source_community_edition
}

}
