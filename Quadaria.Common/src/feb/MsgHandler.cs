/*
 * Declares MsgHandler, a public class in feb whose body is empty.
 */
namespace feb {

public class MsgHandler {
}

}
