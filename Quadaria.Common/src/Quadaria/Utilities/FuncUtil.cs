namespace Quadaria.Utilities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains static nameless functions.
    /// </summary>
    public static class FuncUtil
    {
        /// <summary>
        /// Evaluates the function.
        /// </summary>
        /// <param name="func">The function.</param>
        /// <returns></returns>
        public static T Do<T>(Func<T> func)
        {
            // The call runs immediately and only once. This lets a block with local variables be
            // used as a single expression.
            return func();
        }

        /// <summary>
        /// Chains functions that manipulate the objects internal state.
        /// </summary>
        /// <param name="o">The object.</param>
        /// <param name="fs">The functions acting on the object</param>
        /// <returns></returns>
        public static T Chain<T>(this T o, params Action<T>[] fs)
        {
            // Each action runs in array order against the same instance, so later actions see
            // changes made by earlier ones.
            foreach (var f in fs)
                f(o);
            // The same reference is returned, which lets construction and setup be written as one
            // expression.
            return o;
        }

        /// <summary>
        /// Chains functions that do not manipulate the object. 
        /// This function can be used to call the constructor in a single statement, 
        /// or to call a stream of functions separated by comma.
        /// </summary>
        /// <param name="o">The object.</param>
        /// <param name="fs">The functions.</param>
        public static T Chain<T>(this T o, params Action[] fs)
        {
            // The actions get no argument. They run in order only for their side effects before
            // the object is handed back.
            foreach (var f in fs)
                f();
            return o;
        }

        /// <summary>
        /// Repeats functions and returns true.
        /// </summary>
        /// <param name="todo">The actions.</param>
        public static bool YesSayer(params Action[] todo)
        {
            // The result is always true. This lets a series of statements sit inside a boolean
            // expression such as a condition or initializer.
            foreach (var f in todo)
                f();
            return true;
        }

        /// <summary>
        /// Performs a series of function calls.
        /// </summary>
        public static void RepeatCall<Tv1, Tv2>(
            Action<Tv1, Tv2> fun, 
            params (Tv1 item1, Tv2 item2)[] tuples)
        {
            // Tuples are handled in array order. An empty params list calls nothing.
            foreach (var tuple in tuples)
                fun(tuple.item1, tuple.item2);
        }

        /// <summary>
        /// Performs a series of function calls.
        /// </summary>
        public static void RepeatCall<Tv1, Tv2, Tr>(
            Func<Tv1, Tv2, Tr> fun, 
            params (Tv1 item1, Tv2 item2)[] tuples)
        {
            // Each return value is thrown away, so this overload exists only to accept functions
            // whose result is not needed.
            foreach (var tuple in tuples)
                fun(tuple.item1, tuple.item2);
        }

        /// <summary>
        /// Generates an IEnumerable by performing a series of function calls.
        /// </summary>
        public static IEnumerable<Tr> EnumerableGen<Tv1, Tv2, Tr>(
            Func<Tv1, Tv2, Tr> fun, 
            params (Tv1 item1, Tv2 item2)[] tuples)
        {
            // The sequence is lazy. The function does not run until the result is enumerated, and
            // it runs again each time it is enumerated.
            foreach (var tuple in tuples)
                yield return fun(tuple.item1, tuple.item2);
        }

        /// <summary>
        /// Generates an IEnumerable by performing a series of constuctor calls.
        /// </summary>
        public static IEnumerable<Tr> EnumerableGen<Tv1, Tv2, Tr>(
            Tr a, 
            params (Tv1 item1, Tv2 item2)[] tuples)
        {
            // The argument a only selects Tr through type inference. Its value is never read.
            // GetConstructor returns null when Tr has no public constructor taking exactly (Tv1,
            // Tv2).
            var ctruc = typeof(Tr).GetConstructor(new Type[] { typeof(Tv1), typeof(Tv2) });
            // Reflection invocation wraps any exception from the constructor in a
            // TargetInvocationException.
            foreach (var tuple in tuples)
                yield return (Tr)ctruc.Invoke(new object[] { tuple.item1, tuple.item2 });
        }

        /// <summary>
        /// Performs a series of function calls.
        /// </summary>
        public static void RepeatCall<Tv1, Tv2, Tv3>(
            Action<Tv1, Tv2, Tv3> fun, 
            params (Tv1 item1, Tv2 item2, Tv3 item3)[] tuples)
        {
            foreach (var tuple in tuples)
                fun(tuple.item1, tuple.item2, tuple.item3);
        }

        /// <summary>
        /// Makes a series of function calls.
        /// </summary>
        public static void RepeatCall<Tv1, Tv2, Tv3, Tr>(
            Func<Tv1, Tv2, Tv3, Tr> fun, 
            params (Tv1 item1, Tv2 item2, Tv3 item3)[] tuples)
        {
            foreach (var tuple in tuples)
                fun(tuple.item1, tuple.item2, tuple.item3);
        }

        /// <summary>
        /// Generates an IEnumerable by performing a series of function calls.
        /// </summary>
        public static IEnumerable<Tr> EnumerableGen<Tv1, Tv2, Tv3, Tr>(
            Func<Tv1, Tv2, Tv3, Tr> fun,
            params (Tv1 item1, Tv2 item2, Tv3 item3)[] tuples)
        {
            foreach (var tuple in tuples)
                yield return fun(tuple.item1, tuple.item2, tuple.item3);
        }

        /// <summary>
        /// Generates an IEnumerable by performing a series of constuctor calls.
        /// </summary>
        public static IEnumerable<Tr> EnumerableGen<Tv1, Tv2, Tv3, Tr>(
            Tr a, 
            params (Tv1 item1, Tv2 item2, Tv3 item3)[] tuples)
        {
            // As in the two-argument form, a only fixes Tr. The constructor is looked up by the
            // exact parameter types (Tv1, Tv2, Tv3).
            var ctruc = typeof(Tr).GetConstructor(new Type[] { typeof(Tv1), typeof(Tv2), typeof(Tv3) });
            foreach (var tuple in tuples)
                yield return (Tr)ctruc.Invoke(new object[] { tuple.item1, tuple.item2, tuple.item3 });
        }

        /// <summary>
        /// Performs a series of function calls.
        /// </summary>
        public static void RepeatCall<Tv1, Tv2, Tv3, Tv4>(
            Action<Tv1, Tv2, Tv3, Tv4> fun, 
            params (Tv1 item1, Tv2 item2, Tv3 item3, Tv4 item4)[] tuples)
        {
            foreach (var tuple in tuples)
                fun(tuple.item1, tuple.item2, tuple.item3, tuple.item4);
        }

        /// <summary>
        /// Makes a series of function calls.
        /// </summary>
        public static void RepeatCall<Tv1, Tv2, Tv3, Tv4, Tr>(
            Func<Tv1, Tv2, Tv3, Tv4, Tr> fun, 
            params (Tv1 item1, Tv2 item2, Tv3 item3, Tv4 item4)[] tuples)
        {
            foreach (var tuple in tuples)
                fun(tuple.item1, tuple.item2, tuple.item3, tuple.item4);
        }

        /// <summary>
        /// Generates an IEnumerable by performing a series of function calls.
        /// </summary>
        public static IEnumerable<Tr> EnumerableGen<Tv1, Tv2, Tv3, Tv4, Tr>(
            Func<Tv1, Tv2, Tv3, Tv4, Tr> fun,
            params (Tv1 item1, Tv2 item2, Tv3 item3, Tv4 item4)[] tuples)
        {
            foreach (var tuple in tuples)
                yield return fun(tuple.item1, tuple.item2, tuple.item3, tuple.item4);
        }

        /// <summary>
        /// Generates an IEnumerable by performing a series of constuctor calls.
        /// </summary>
        public static IEnumerable<Tr> EnumerableGen<Tv1, Tv2, Tv3, Tv4, Tr>(
            Tr a, 
            params (Tv1 item1, Tv2 item2, Tv3 item3, Tv4 item4)[] tuples)
        {
            // The constructor lookup happens on the first enumeration, not at the call, because
            // the method is an iterator.
            var ctruc = typeof(Tr).GetConstructor(new Type[] { typeof(Tv1), typeof(Tv2), typeof(Tv3), typeof(Tv4) });
            foreach (var tuple in tuples)
                yield return (Tr)ctruc.Invoke(new object[] { tuple.item1, tuple.item2, tuple.item3, tuple.item4 });
        }

        /// <summary>
        /// Items are visited in order. Passing no items calls nothing.
        /// </summary>
        public static void RepeatCall<Tv1>(Action<Tv1> fun, params Tv1[] list)
        {
            foreach (var i in list)
                fun(i);
        }

        /// <summary>
        /// The return values of fun are discarded.
        /// </summary>
        public static void RepeatCall<Tv1, Tr>(Func<Tv1, Tr> fun, params Tv1[] list)
        {
            foreach (var i in list)
                fun(i);
        }

        public static IEnumerable<Tr> EnumerableGen<Tv1, Tr>(Func<Tv1, Tr> fun, params Tv1[] list)
        {
            foreach (var i in list)
                yield return fun(i);
        }

        /// <summary>
        /// The lookup is by the exact type Tv1. A constructor taking a base type or an interface of
        /// Tv1 is not matched.
        /// </summary>
        public static IEnumerable<Tr> EnumerableGen<Tv1, Tr>(Tr a, params Tv1[] list)
        {
            var ctruc = typeof(Tr).GetConstructor(new Type[] { typeof(Tv1) });
            foreach (var i in list)
                yield return (Tr)ctruc.Invoke(new object[] { i });
        }

        /// <summary>
        /// fun receives indices 0 to cnt - 1. A zero or negative cnt yields nothing.
        /// </summary>
        public static IEnumerable<Tr> Repeat<Tr>(int cnt, Func<int, Tr> fun)
        {
            for (int i=0; i<cnt; ++i)
                yield return fun(i);
        }

        /// <summary>
        /// Tr is never used, so callers must state it explicitly. A zero or negative cnt makes no
        /// calls.
        /// </summary>
        public static void Repeat<Tr>(int cnt, Action<int> fun)
        {
            for (int i = 0; i < cnt; ++i)
                fun(i);
        }

        /// <summary>
        /// fun is called once per element during each enumeration, so enumerating twice calls it 2
        /// * cnt times.
        /// </summary>
        public static IEnumerable<Tr> Repeat<Tr>(int cnt, Func<Tr> fun)
        {
            for (int i = 0; i < cnt; ++i)
                yield return fun();
        }

        public static void Repeat(int cnt, Action fun)
        {
            for (int i = 0; i < cnt; ++i)
                fun();
        }

        /// <summary>
        /// The same val is yielded cnt times. For reference types every element is one shared
        /// instance.
        /// </summary>
        public static IEnumerable<Tr> Repeat<Tr>(int cnt, Tr val)
        {
            for (int i = 0; i < cnt; ++i)
                yield return val;
        }
    }
}
