using System;

namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// The accessors of a generated property: Write gives a plain setter, UndoWrite a setter that marks
    /// the entity modified; Get has neither.
    /// </summary>
    [Flags]
    public enum PropertyAccess
    {
        Get = 0,
        Write = 1,
        UndoWrite = 2,
        Set = Write,
        GetSet = UndoWrite
    }
}
