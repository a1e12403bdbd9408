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
    /// argument that does not start with '/', or whose name holds a '/' (a Unix path).
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Sets the fields of destination from args. Every error is passed to reporter; returns
        /// false if there was any.
        /// </summary>
        public static bool ParseArguments(string[] args, object destination, ErrorReporter reporter)
        {
            if (destination == null)
                throw new ArgumentNullException("destination");

            FieldInfo[] fields = GetFields(destination.GetType());
            int defaultIndex = Array.FindIndex(fields, f => GetDefaultAttribute(f) != null);
            ArgumentType defaultType = defaultIndex >= 0 ? GetDefaultAttribute(fields[defaultIndex]).Type : ArgumentType.AtMostOnce;
            bool[] seen = new bool[fields.Length];
            int errors = 0;
            ErrorReporter report = message =>
            {
                errors++;
                if (reporter != null)
                    reporter(message);
            };

            foreach (string arg in args ?? new string[0])
            {
                if (arg == null)
                    continue;

                int index;
                string value;
                char sign = '\0';

                int nameEnd = arg.IndexOfAny(new[] { ':', '=' });
                if (!arg.StartsWith("/", StringComparison.Ordinal) || arg.IndexOf('/', 1, (nameEnd < 0 ? arg.Length : nameEnd) - 1) > 0)
                {
                    if (defaultIndex < 0)
                    {
                        report(string.Format("Unexpected unnamed argument '{0}'", arg));
                        continue;
                    }
                    index = defaultIndex;
                    value = arg;
                }
                else
                {
                    string name = arg.Substring(1);
                    int split = name.IndexOfAny(new[] { ':', '=' });
                    value = null;
                    if (split >= 0)
                    {
                        value = name.Substring(split + 1);
                        name = name.Substring(0, split);
                    }
                    else if (name.EndsWith("+", StringComparison.Ordinal) || name.EndsWith("-", StringComparison.Ordinal))
                    {
                        sign = name[name.Length - 1];
                        name = name.Substring(0, name.Length - 1);
                    }

                    index = Array.FindIndex(fields, f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                    {
                        report(string.Format("Unknown argument '{0}'", arg));
                        continue;
                    }
                }

                FieldInfo field = fields[index];
                ArgumentType type = index == defaultIndex ? defaultType : ArgumentType.AtMostOnce;
                if (seen[index] && (type & ArgumentType.Multiple) == 0)
                {
                    report(string.Format("Duplicate argument '{0}': {1} may be given only once", arg, Syntax(field, index == defaultIndex)));
                    continue;
                }
                seen[index] = true;

                object result;
                if (!TryConvert(field.FieldType, value, sign, out result))
                {
                    report(string.Format("{0} value for argument '{1}', expected {2}",
                        value == null && field.FieldType != typeof(bool) ? "Missing" : "Invalid",
                        arg, Syntax(field, index == defaultIndex)));
                    continue;
                }
                field.SetValue(destination, result);
            }

            if (defaultIndex >= 0 && !seen[defaultIndex] && (defaultType & ArgumentType.Required) != 0)
                report(string.Format("Missing required argument {0}", Syntax(fields[defaultIndex], true)));

            return errors == 0;
        }

        /// <summary>
        /// One line per switch in declaration order, e.g. "/admin[+|-]", "/run:&lt;string&gt;",
        /// "/moduleId:&lt;int&gt;"; the default argument is shown as "&lt;module&gt;".
        /// </summary>
        public static string ArgumentsUsage(Type argumentType)
        {
            List<string> lines = new List<string>();
            foreach (FieldInfo field in GetFields(argumentType))
                lines.Add(Syntax(field, GetDefaultAttribute(field) != null));
            return string.Join(Environment.NewLine, lines.ToArray());
        }

        private static FieldInfo[] GetFields(Type type)
        {
            FieldInfo[] fields = Array.FindAll(type.GetFields(BindingFlags.Public | BindingFlags.Instance), f => !f.IsInitOnly);
            Array.Sort(fields, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            return fields;
        }

        private static DefaultArgumentAttribute GetDefaultAttribute(FieldInfo field)
        {
            return (DefaultArgumentAttribute)Attribute.GetCustomAttribute(field, typeof(DefaultArgumentAttribute));
        }

        private static string Syntax(FieldInfo field, bool isDefault)
        {
            if (isDefault)
                return "<" + field.Name + ">";
            if (field.FieldType == typeof(bool))
                return "/" + field.Name + "[+|-]";
            return "/" + field.Name + ":<" + TypeName(field.FieldType) + ">";
        }

        private static string TypeName(Type type)
        {
            if (type == typeof(string))
                return "string";
            if (type == typeof(int))
                return "int";
            return type.Name;
        }

        /// <summary>
        /// value is null when no ':' or '=' was given; sign is '+', '-' or '\0'.
        /// </summary>
        private static bool TryConvert(Type type, string value, char sign, out object result)
        {
            result = null;
            if (type == typeof(bool))
            {
                bool flag = sign != '-';
                if (value != null && !bool.TryParse(value, out flag))
                    return false;
                result = flag;
                return true;
            }
            if (value == null || sign != '\0')
                return false;
            if (type == typeof(string))
            {
                result = value;
                return true;
            }
            if (type == typeof(int))
            {
                int number;
                if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    return false;
                result = number;
                return true;
            }
            try
            {
                result = type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
