using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Rsdn.CommandLine
{
    /// <summary>
    /// Fills the public instance fields of an object from command line arguments. Each field is a
    /// switch named like the field (case-insensitive): /name:value or /name=value for strings and
    /// numbers, /name, /name+ or /name- for bools. The field marked with DefaultArgument takes the
    /// argument that does not start with '/', or whose name holds a '/' (a Unix path). Every
    /// argument may be given once.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Sets the fields of destination from args. Every error is passed to reporter; returns
        /// false if there was any.
        /// </summary>
        public static bool ParseArguments(string[] args, object destination, ErrorReporter reporter)
        {
            FieldInfo[] fields = destination.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
            bool[] seen = new bool[fields.Length];
            bool ok = true;

            foreach (string arg in args)
            {
                string error = ParseArgument(arg, fields, seen, destination);
                if (error != null)
                {
                    reporter(error);
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Sets the field arg names; returns the error message, or null.
        /// </summary>
        private static string ParseArgument(string arg, FieldInfo[] fields, bool[] seen, object destination)
        {
            int nameEnd = arg.IndexOfAny(new char[] { ':', '=' });
            if (nameEnd < 0)
                nameEnd = arg.Length;
            string name = null;
            string value = arg;
            char sign = '\0';

            if (arg.StartsWith("/", StringComparison.Ordinal) && arg.IndexOf('/', 1, nameEnd - 1) < 0)
            {
                name = arg.Substring(1, nameEnd - 1);
                value = nameEnd < arg.Length ? arg.Substring(nameEnd + 1) : null;
                if (value == null && (name.EndsWith("+", StringComparison.Ordinal) || name.EndsWith("-", StringComparison.Ordinal)))
                {
                    sign = name[name.Length - 1];
                    name = name.Substring(0, name.Length - 1);
                }
            }

            int index = -1;
            for (int i = 0; i < fields.Length; i++)
            {
                if (name == null ? IsDefault(fields[i]) : string.Equals(fields[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    index = i;
            }
            if (index < 0)
                return string.Format("Unknown argument '{0}'", arg);

            FieldInfo field = fields[index];
            if (seen[index])
                return string.Format("Duplicate argument '{0}': {1} may be given only once", arg, Syntax(field));
            seen[index] = true;

            object result;
            if (!TryConvert(field.FieldType, value, sign, out result))
                return string.Format("{0} value for argument '{1}', expected {2}",
                    value == null && field.FieldType != typeof(bool) ? "Missing" : "Invalid",
                    arg, Syntax(field));
            field.SetValue(destination, result);
            return null;
        }

        /// <summary>
        /// One line per switch in declaration order, e.g. "/admin[+|-]", "/run:&lt;string&gt;",
        /// "/moduleId:&lt;int&gt;"; the default argument is shown as "&lt;module&gt;".
        /// </summary>
        public static string ArgumentsUsage(Type argumentType)
        {
            List<string> lines = new List<string>();
            foreach (FieldInfo field in argumentType.GetFields(BindingFlags.Public | BindingFlags.Instance))
                lines.Add(Syntax(field));
            return string.Join(Environment.NewLine, lines.ToArray());
        }

        private static bool IsDefault(FieldInfo field)
        {
            return Attribute.IsDefined(field, typeof(DefaultArgumentAttribute));
        }

        private static string Syntax(FieldInfo field)
        {
            if (IsDefault(field))
                return "<" + field.Name + ">";
            if (field.FieldType == typeof(bool))
                return "/" + field.Name + "[+|-]";
            return "/" + field.Name + ":<" + (field.FieldType == typeof(int) ? "int" : "string") + ">";
        }

        /// <summary>
        /// type is bool, string or int. value is null when no ':' or '=' was given; sign is '+',
        /// '-' or '\0'.
        /// </summary>
        private static bool TryConvert(Type type, string value, char sign, out object result)
        {
            result = value;
            if (type == typeof(bool))
            {
                bool flag = sign != '-';
                if (value != null && !bool.TryParse(value, out flag))
                    return false;
                result = flag;
                return true;
            }
            if (value == null)
                return false;
            if (type == typeof(string))
                return true;

            int number;
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return false;
            result = number;
            return true;
        }
    }
}
