// Stand-in for the Opencoding developer console's command handler system, written from the
// game's callers: objects register their [CommandHandler] methods, and the host runs a typed line
// through CommandHandlers.Run (stand-in only), which converts the arguments and calls the handler.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Opencoding.CommandHandlers;

namespace Opencoding.CommandHandlerSystem
{
    /// <summary>Stand-in: marks a method as a console command (named after the method unless Name is given).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandHandlerAttribute : Attribute
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }

    /// <summary>Stand-in: names a static method of a type that lists the values a parameter can take.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AutocompleteAttribute : Attribute
    {
        public Type Type { get; }

        public string MethodName { get; }

        public AutocompleteAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }
    }

    /// <summary>Stand-in: the registered console commands.</summary>
    public static class CommandHandlers
    {
        private class Handler
        {
            public string Name;
            public string Description;
            public object Owner;
            public object Target;
            public MethodInfo Method;
        }

        private static readonly List<Handler> handlers = new List<Handler>();

        /// <summary>Registers every [CommandHandler] method of the object (again registering does nothing).</summary>
        public static void RegisterCommandHandlers(object obj)
        {
            if (obj == null) return;
            UnregisterCommandHandlers(obj);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public
                | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = obj.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var method in type.GetMethods(flags))
                {
                    var attribute = method.GetCustomAttribute<CommandHandlerAttribute>();
                    if (attribute == null) continue;
                    handlers.Add(new Handler
                    {
                        Name = string.IsNullOrEmpty(attribute.Name) ? method.Name : attribute.Name,
                        Description = attribute.Description,
                        Owner = obj,
                        Target = method.IsStatic ? null : obj,
                        Method = method,
                    });
                }
            }
        }

        /// <summary>Removes every command of the object.</summary>
        public static void UnregisterCommandHandlers(object obj)
        {
            handlers.RemoveAll(h => ReferenceEquals(h.Owner, obj));
        }

        /// <summary>
        /// Stand-in only: runs one typed line ("Name arg1 arg2 ..."; "quotes" keep spaces in an
        /// argument) and returns what happened. The name is matched without regard to case and
        /// the last registered command of that name wins. Arguments are converted to the
        /// parameters' types (int, float, bool, enum by name, string); missing trailing ones take
        /// their default values. A line that cannot run is refused with a message; no exception
        /// leaves this method.
        /// </summary>
        public static string Run(string line)
        {
            List<string> words;
            try
            {
                words = ArgumentConverter.Split(line ?? "");
            }
            catch (FormatException e)
            {
                return "Refused: " + e.Message;
            }
            if (words.Count == 0) return "Refused: no command given.";

            string name = words[0];
            var handler = handlers.LastOrDefault(h => IsAlive(h) && string.Equals(h.Name, name, StringComparison.OrdinalIgnoreCase));
            if (handler == null) return "Refused: unknown command '" + name + "'.";

            var parameters = handler.Method.GetParameters();
            var given = words.Skip(1).ToList();
            if (given.Count > parameters.Length)
                return "Refused: " + handler.Name + " takes " + parameters.Length + " argument(s), " + given.Count + " given. Usage: " + Usage(handler);

            var args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                if (i >= given.Count)
                {
                    if (!parameter.HasDefaultValue)
                        return "Refused: missing value for " + parameter.Name + ". Usage: " + Usage(handler);
                    args[i] = DefaultOf(parameter);
                    continue;
                }
                if (!ArgumentConverter.TryConvert(given[i], parameter.ParameterType, out args[i], out string problem))
                    return "Refused: " + parameter.Name + ": " + problem;
            }

            try
            {
                object returned = handler.Method.Invoke(handler.Target, args);
                string ran = "Ran " + handler.Name + "(" + string.Join(", ", args.Select(a => a?.ToString() ?? "null")) + ")";
                return handler.Method.ReturnType == typeof(void) ? ran : ran + ": " + (returned?.ToString() ?? "null");
            }
            catch (TargetInvocationException e)
            {
                var inner = e.InnerException ?? e;
                return "Failed: " + handler.Name + " threw " + inner.GetType().Name + ": " + inner.Message;
            }
            catch (Exception e)
            {
                return "Failed: " + handler.Name + ": " + e.Message;
            }
        }

        /// <summary>A handler registered by a destroyed engine object is not run.</summary>
        private static bool IsAlive(Handler h) => !(h.Owner is UnityEngine.Object o) || o != null;

        private static object DefaultOf(ParameterInfo parameter)
        {
            var type = Nullable.GetUnderlyingType(parameter.ParameterType) ?? parameter.ParameterType;
            object value = parameter.DefaultValue;
            if (value == null) return type.IsValueType && type == parameter.ParameterType ? Activator.CreateInstance(type) : null;
            return type.IsEnum && !type.IsInstanceOfType(value) ? Enum.ToObject(type, value) : value;
        }

        private static string Usage(Handler h)
            => string.Join(" ", new[] { h.Name }.Concat(h.Method.GetParameters().Select(p =>
                p.HasDefaultValue ? "[" + p.Name + "]" : "<" + p.Name + ">")));
    }
}

namespace Opencoding.CommandHandlers
{
    /// <summary>Stand-in: splits a console line and converts its words to parameter values.</summary>
    public static class ArgumentConverter
    {
        /// <summary>Splits at spaces; a double-quoted part is one word (an unclosed quote is refused).</summary>
        public static List<string> Split(string line)
        {
            var words = new List<string>();
            var current = new System.Text.StringBuilder();
            bool quoted = false, inWord = false;
            foreach (char ch in line)
            {
                if (ch == '"')
                {
                    quoted = !quoted;
                    inWord = true;
                }
                else if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (inWord) words.Add(current.ToString());
                    current.Clear();
                    inWord = false;
                }
                else
                {
                    current.Append(ch);
                    inWord = true;
                }
            }
            if (quoted) throw new FormatException("a quote is not closed.");
            if (inWord) words.Add(current.ToString());
            return words;
        }

        /// <summary>Converts text to int, float, double, long, bool, an enum (by name, any case) or string.</summary>
        public static bool TryConvert(string text, Type type, out object value, out string problem)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            var number = System.Globalization.NumberStyles.Float;
            value = null;
            problem = null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
            {
                value = text;
                return true;
            }
            if (target.IsEnum)
            {
                string match = Enum.GetNames(target).FirstOrDefault(n => string.Equals(n, text, StringComparison.OrdinalIgnoreCase));
                if (match != null)
                {
                    value = Enum.Parse(target, match);
                    return true;
                }
                problem = "'" + text + "' is not one of " + string.Join(", ", Enum.GetNames(target)) + ".";
                return false;
            }
            if (target == typeof(int) && int.TryParse(text, System.Globalization.NumberStyles.Integer, culture, out int i)) { value = i; return true; }
            if (target == typeof(long) && long.TryParse(text, System.Globalization.NumberStyles.Integer, culture, out long l)) { value = l; return true; }
            if (target == typeof(float) && float.TryParse(text, number, culture, out float f) && !float.IsNaN(f) && !float.IsInfinity(f)) { value = f; return true; }
            if (target == typeof(double) && double.TryParse(text, number, culture, out double d) && !double.IsNaN(d) && !double.IsInfinity(d)) { value = d; return true; }
            if (target == typeof(bool))
            {
                if (bool.TryParse(text, out bool b)) { value = b; return true; }
                if (text == "1" || text == "0") { value = text == "1"; return true; }
            }
            problem = "'" + text + "' is not " + Describe(target) + ".";
            return false;
        }

        /// <summary>A short name of the kind of value a type takes.</summary>
        public static string Describe(Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(int) || target == typeof(long)) return "a whole number";
            if (target == typeof(float) || target == typeof(double)) return "a number";
            if (target == typeof(bool)) return "true or false";
            if (target == typeof(string)) return "text";
            return target.Name;
        }
    }
}
