/*
 * Creates ContextLog scopes from a label: the caller's method name, a type's full name, or a
 * message that is formatted only when arguments are given. Callers dispose the returned
 * ContextLog, as the bootstrapper does with using blocks around each step.
 */
namespace Drabetia.Dictation.Core.Services.Logging
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    using Drabetia.Dictation.Core.Statistics;

    public static class Progress
    {
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so StackFrame(1) is the method that
        /// called Log, and that method's name becomes the label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContextLog Log()
        {
            var stack = new StackFrame(1, false);
            var method = stack.GetMethod();

            return new ContextLog(method.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContextLog Log(Type type)
        {
            // Uses the namespace-qualified name; for Progress itself the label would be
            // Drabetia.Dictation.Core.Services.Logging.Progress.
            return new ContextLog(type.FullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContextLog Log(string message, params object[] args)
        {
            // With null or no arguments the message is used as is, so literal braces never reach
            // string.Format: Log("Loading {0}", 3) gives "Loading 3", while Log("a {b}") keeps "a
            // {b}".
            if (args == null || args.Length == 0)
            {
                return new ContextLog(message);
            }

            return new ContextLog(string.Format(CultureInfo.CurrentCulture, message, args));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContextLog ApplicationLevel(string message, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return new ContextLog(message);
            }

            return new ContextLog(string.Format(CultureInfo.CurrentCulture, message, args));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContextLog ServiceLevel(string message, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return new ContextLog(message);
            }
        
            return new ContextLog(string.Format(CultureInfo.CurrentCulture, message, args));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContextLog Adapter(string message, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return new ContextLog(message);
            }

            return new ContextLog(string.Format(CultureInfo.CurrentCulture, message, args));

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContextLog LogicalLevel(string message, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return new ContextLog(message);
            }

            return new ContextLog(string.Format(CultureInfo.CurrentCulture, message, args));
        }
    }
}
