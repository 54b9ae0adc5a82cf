/*
 * Maps a VistaDB type name to a CLR type by comparing it, case-insensitively, with each name of
 * the VistaDBType enum and switching on the match. Names in the enum but not in the switch map to
 * object. Names not in the enum, and null, throw NotSupportedException.
 */
#region using directives

using System;
using VistaDB;

#endregion

namespace Selnebex.Elvono.Data.Impl.VistaDbClient
{
  class VistaDbDataTypeMappingService : IDataTypeMappingService
  {
    public Type GetParameterType(string typeName)
    {
      // Enum values are unboxed to int, which works only because the enum's underlying type is
      // int.
      foreach (int value in Enum.GetValues(typeof (VistaDBType)))
      {
        string name = Enum.GetName(typeof (VistaDBType), value);

        // The ToLower comparison makes 'nvarchar' and 'NVarChar' equal; a null typeName never
        // matches and falls through to the exception.
        if (typeName != null && typeName.ToLower().Equals(name.ToLower()))
        {
          VistaDBType vistaDBType = (VistaDBType) value;
          switch (vistaDBType)
          {
            case VistaDBType.Char:
              return typeof (string);
            case VistaDBType.NChar:
              return typeof (string);
            case VistaDBType.VarChar:
              return typeof (string);
            case VistaDBType.NVarChar:
              return typeof (string);
            case VistaDBType.Text:
              return typeof (string);
            case VistaDBType.NText:
              return typeof (string);
            case VistaDBType.TinyInt:
              return typeof (Byte);
            case VistaDBType.SmallInt:
              return typeof (Int16);
            case VistaDBType.Int:
              return typeof (Int32);
            case VistaDBType.BigInt:
              return typeof (Int64);
            case VistaDBType.Real:
              return typeof (Single);
            case VistaDBType.Float:
              return typeof (Double);
            case VistaDBType.Decimal:
              return typeof (Decimal);
            case VistaDBType.Money:
              return typeof (Decimal);
            case VistaDBType.SmallMoney:
              return typeof (Decimal);
            case VistaDBType.Bit:
              return typeof (System.Boolean);
            case VistaDBType.DateTime:
              return typeof (DateTime);
            case VistaDBType.Image:
              return typeof (byte[]);
            case VistaDBType.VarBinary:
              return typeof (byte[]);
            case VistaDBType.UniqueIdentifier:
              return typeof (System.Guid);
            case VistaDBType.SmallDateTime:
              return typeof (DateTime);
            // Timestamp maps to a byte array, not to DateTime.
            case VistaDBType.Timestamp:
              return typeof (byte[]);
          }
          // Enum members that the switch does not list return object instead of failing.
          return typeof (object);
        }
      }
      throw new NotSupportedException(String.Format("Type '{0}' is not supported", typeName));
    }
  }
}
