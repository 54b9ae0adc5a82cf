/*
 * Parameter node that combines database parameter data with generation settings; separate setters
 * assign name, direction, type and ordinal position, and SetDatabaseData takes a database
 * IParameter.
 */
using System;
using System.Data;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IParameterNode : IParameter, IProperty, IGenerateable
    {
        void SetParameterName(string parameterName);

        void SetDirection(ParameterDirection direction);

        void SetDataType(Type type);

        void SetOrdinalPosition(int ordinalPosition);

        void SetDatabaseData(IParameter parameter);
    }
}
