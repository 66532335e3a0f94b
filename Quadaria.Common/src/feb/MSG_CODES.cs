/*
 * Declares MSG_CODES, an enumeration in feb with no members.
 */
namespace feb {

public enum MSG_CODES {
}

}
