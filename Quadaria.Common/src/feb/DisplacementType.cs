/*
 * Declares DisplacementType, an enumeration in feb with no members.
 */
namespace feb {

public enum DisplacementType {
}

}
