using System;
using System.Collections.Generic;
using System.Data;

namespace BackgroundMusicSystem.Database.Utils
{
    /// <summary>
    /// Maps a property's CLR type to the SQL Server type of its parameter.
    /// </summary>
    public static class TypeConvertor
    {
        private static readonly Dictionary<Type, SqlDbType> TypeMap = new Dictionary<Type, SqlDbType>
        {
            { typeof(string), SqlDbType.NVarChar },
            { typeof(char), SqlDbType.NChar },
            { typeof(Guid), SqlDbType.UniqueIdentifier },
            { typeof(bool), SqlDbType.Bit },
            { typeof(byte), SqlDbType.TinyInt },
            { typeof(short), SqlDbType.SmallInt },
            { typeof(int), SqlDbType.Int },
            { typeof(long), SqlDbType.BigInt },
            { typeof(ulong), SqlDbType.BigInt },
            { typeof(float), SqlDbType.Real },
            { typeof(double), SqlDbType.Float },
            { typeof(decimal), SqlDbType.Decimal },
            { typeof(DateTime), SqlDbType.DateTime },
            { typeof(DateTimeOffset), SqlDbType.DateTimeOffset },
            { typeof(TimeSpan), SqlDbType.Time },
            { typeof(byte[]), SqlDbType.VarBinary },
        };

        /// <summary>
        /// Nullable types map as their underlying type and enums as their numeric type; anything
        /// else is sent as a Variant.
        /// </summary>
        public static SqlDbType ToSqlDbType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                type = Enum.GetUnderlyingType(type);
            return TypeMap.TryGetValue(type, out var sqlType) ? sqlType : SqlDbType.Variant;
        }
    }
}
