/*
 * Selects whether persistence errors are rethrown to the caller or caught.
 */
namespace Elvono.Persistence
{
    public enum ExceptionHandleType
    {
        ThrowException,
        CatchException
    }
}
