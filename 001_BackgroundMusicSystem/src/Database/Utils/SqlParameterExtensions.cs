/*
 * Turns the public properties of any object into SqlParameter lists. A property marked with
 * QueryParamIgnoreAttribute is skipped. Otherwise a non-blank QueryParamNameAttribute gives the
 * name, or else the property name is used. Every '@' is removed, null values become DBNull.Value,
 * and TypeConvertor.ToSqlDbType chooses the SQL type from the property type. The caller's extra
 * parameters are appended unchanged after the generated ones; the two ToSqlParamsList overloads
 * differ only in the element type of those extras and of the list they return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace BackgroundMusicSystem.Database.Utils
{
    /// <summary>
    /// A blank or whitespace name is ignored and the property name is used instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QueryParamNameAttribute : Attribute
    {
        public string Name { get; set; }

        public QueryParamNameAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Properties that carry this produce no parameter, even when they also have a name attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QueryParamIgnoreAttribute : Attribute
    {
        public QueryParamIgnoreAttribute() { }
    }

    public static class SqlParameterExtensions
    {
        /// <summary>
        /// Staging holder for the name and value before they go into a SqlParameter.
        /// </summary>
        private class QueryParamInfo
        {
            public string Name { get; set; }

            public object Value { get; set; }
        }

        /// <summary>
        /// Passing an IDbDataParameter[] selects the IDbDataParameter overload of ToSqlParamsList;
        /// the same parameters come back as an object array.
        /// </summary>
        public static object[] ToSqlParamsArray(this object obj, IDbDataParameter[] additionalParams = null)
        {
            return ToSqlParamsList(obj, additionalParams).ToArray<object>();
        }

        public static List<SqlParameter> ToSqlParamsList(this object obj, SqlParameter[] additionalParams = null)
        {
            // Each attribute lookup uses inherit true, so attributes declared on a base property
            // also count.
            var props = obj.GetType().GetProperties().Select(p => new { p, nameAttr = p.GetCustomAttributes(typeof(QueryParamNameAttribute), true) })
                .Select(a => new { a, ignoreAttr = a.p.GetCustomAttributes(typeof(QueryParamIgnoreAttribute), true) })
                .Select(a => new { Property = a.a.p, Names = a.a.nameAttr, Ignores = a.ignoreAttr }).ToList();

            var result = new List<SqlParameter>();

            props.ForEach(p =>
            {
                if (p.Ignores != null && p.Ignores.Length > 0) return;
                // Example: [QueryParamName("@zone_id")] on ZoneId gives the parameter zone_id,
                // while an empty name gives ZoneId.
                if (p.Names.FirstOrDefault() is QueryParamNameAttribute attr && !string.IsNullOrWhiteSpace(attr.Name))
                {
                    var parameterInfo = new QueryParamInfo();
                    parameterInfo.Name = attr.Name.Replace("@", "");
                    // Null becomes DBNull.Value so SqlClient sends SQL NULL instead of treating
                    // the parameter as not supplied.
                    parameterInfo.Value = p.Property.GetValue(obj) ?? DBNull.Value;

                    var param = new SqlParameter(parameterInfo.Name, TypeConvertor.ToSqlDbType(p.Property.PropertyType))
                    {
                        Value = parameterInfo.Value
                    };

                    result.Add(param);
                    return;
                }

                {
                    var parameterInfo = new QueryParamInfo();
                    parameterInfo.Name = p.Property.Name.Replace("@", "");
                    parameterInfo.Value = p.Property.GetValue(obj) ?? DBNull.Value;

                    var param = new SqlParameter(parameterInfo.Name, TypeConvertor.ToSqlDbType(p.Property.PropertyType))
                    {
                        Value = parameterInfo.Value
                    };
                    result.Add(param);
                }
            });

            // Extra parameters are added as given, with no renaming or type mapping; a null or
            // empty array adds nothing.
            if (additionalParams != null && additionalParams.Length > 0)
                result.AddRange(additionalParams);

            return result;
        }
    
        /// <summary>
        /// Same mapping as the SqlParameter overload; the generated items are still SqlParameter
        /// instances, typed as IDbDataParameter.
        /// </summary>
        public static List<IDbDataParameter> ToSqlParamsList(this object obj, IDbDataParameter[] additionalParams = null)
    {
        var props = obj.GetType().GetProperties().Select(p => new { p, nameAttr = p.GetCustomAttributes(typeof(QueryParamNameAttribute), true) })
            .Select(a => new { a, ignoreAttr = a.p.GetCustomAttributes(typeof(QueryParamIgnoreAttribute), true) })
            .Select(a => new { Property = a.a.p, Names = a.a.nameAttr, Ignores = a.ignoreAttr }).ToList();

        var result = new List<IDbDataParameter>();

        props.ForEach(p =>
        {
            if (p.Ignores != null && p.Ignores.Length > 0) return;

            if (p.Names.FirstOrDefault() is QueryParamNameAttribute attr && !string.IsNullOrWhiteSpace(attr.Name))
            {
                var parameterInfo = new QueryParamInfo();
                parameterInfo.Name = attr.Name.Replace("@", "");
                parameterInfo.Value = p.Property.GetValue(obj) ?? DBNull.Value;

                var param = new SqlParameter(parameterInfo.Name, TypeConvertor.ToSqlDbType(p.Property.PropertyType))
                {
                    Value = parameterInfo.Value
                };

                result.Add(param);
                return;
            }

            {
                var parameterInfo = new QueryParamInfo();
                parameterInfo.Name = p.Property.Name.Replace("@", "");
                parameterInfo.Value = p.Property.GetValue(obj) ?? DBNull.Value;

                var param = new SqlParameter(parameterInfo.Name, TypeConvertor.ToSqlDbType(p.Property.PropertyType))
                {
                    Value = parameterInfo.Value
                };
                result.Add(param);
            }
        });

        // The caller's parameters go last and unchanged.
        if (additionalParams != null && additionalParams.Length > 0)
            result.AddRange(additionalParams);

        return result;
    }
   
    }
}
