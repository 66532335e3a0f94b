using System;
using System.Collections.Generic;
using System.Linq;


namespace Quadaria.Utilities
{
  /// <summary>
  /// Helpers that choose what a failing call yields. Catchers match on the exception's short type
  /// name only, so a subclass is not caught by a catcher keyed on its base type's name, and two
  /// types that share a name in different namespaces are treated alike.
  /// </summary>
  public static class ExceptUtil
  {
    /// <summary>
    ///   A pure form of function that tries somehow to obtain the output value on the basis of the provided input;
    ///    if it doesn't succeed, <c>false</c> needs to be returned as the answer.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if the function succeeds to obtain the required value, otherwise <c>false</c>
    /// </returns>
    public delegate bool TryXxxFunc<Tr>(out Tr res);

    /// <summary>
    ///   A function on one parameter that tries somehow to obtain the output value on the basis of the provided input;
    ///    if it doesn't succeed, <c>false</c> needs to be returned as the answer.
    /// </summary>
    /// <param name="inp">
    ///   The input parameter.
    /// </param>
    /// <param name="res">
    ///   The output parameter.
    /// </param>
    /// <returns>
    ///   <c>true</c> if the function succeeds to obtain the required value, otherwise <c>false</c>
    /// </returns>
    public delegate bool TryXxxFunc<in Ts, Tr>(Ts inp, out Tr res);

    /// <summary>
    ///   A function on two parameters that tries somehow to obtain the output value on the basis of the provided inputs;
    ///    if it doesn't succeed, <c>false</c> needs to be returned as the answer.
    /// </summary>
    /// <param name="inp1">
    ///   The first input parameters.
    /// </param>
    /// <param name="inp2">
    ///   The second output parameters.
    /// </param>
    /// <param name="res">
    ///   The output parameter.
    /// </param>
    /// <returns>
    ///   <c>true</c> if the function succeeds to obtain the required value, otherwise <c>false</c>
    /// </returns>
    public delegate bool TryXxxFunc<in Ts1, in Ts2, Tr>(Ts1 inp1, Ts2 inp2, out Tr res);

    /// <summary>
    ///   Tries to obtain a result of type <typeparamref name="T" /> by evaluating the specified function.
    ///   If the evaluation of the function succeed and the specified finalization action is not <c>null</c>
    ///    execution of an action is invoked afterwards.
    /// </summary>
    /// <typeparam name="T">
    ///   The type of the result.
    /// </typeparam>
    /// <param name="func">
    ///   A function that is to be evaluated.
    /// </param>
    /// <param name="catcher">
    ///   A dictionary of exception catchers, where a key is a name of the derived class of the
    ///    <see cref="T:System.Exception" /> type and a value is a function from that type that produces the result
    ///    of type T in the response to being thrown in the evaluation of <paramref name="func" />.
    /// </param>
    /// <param name="fallback">
    ///   A last ditch function that produces the result in the response to being thrown any exceptions in the evaluation
    ///    of <paramref name="func" />.
    /// </param>
    /// <param name="final">
    ///   A finalization action that is being executed optionally as the last step.
    /// </param>
    /// <returns>
    ///   The outcome of the evaluation of the specified function <paramref name="func" />.
    /// </returns>
    public static T TryToGet<T>(
      Func<T> func,
      Dictionary<string, Func<Exception, T>> catcher,
      Func<Exception, T> fallback = null,
      Action final = null)
      {
      // Order of the handlers matters: a named catcher is tried first, the fallback only when no
      // catcher key matches, and with neither the exception propagates. The final action runs in
      // every case, after the catcher or fallback has produced its value.
      try
      {
        return func();
      }
      catch (Exception ex) when (catcher?.ContainsKey(ex.GetType().Name) ?? false)
      {
        return catcher[ex.GetType().Name](ex);
      }
      catch (Exception ex) when (fallback != null)
      {
        return fallback(ex);
      }
      finally
      {
        final?.Invoke();
      }
    }

    /// <summary>
    ///   Tries to obtain a result of type <typeparamref name="T" /> by evaluating the function specified in
    ///    <paramref name="func" />.
    ///  In the case that the evaluation of that function throw an exception the
    ///    <paramref name="catcher" /> function is being invoked to produce a result in the response to the error.
    ///  If <paramref name="final" /> action is specified, it is invoked as the very last step in the processing,
    ///  independently
    ///    of whether exceptions have been thrown in the processing.
    /// </summary>
    /// <typeparam name="T">
    ///   The type of the output of the processing.
    /// </typeparam>
    /// <param name="func">
    ///   A function without parameters, that is to be evaluated.
    /// </param>
    /// <param name="catcher">
    ///   A function that is given the thrown exception as its parameter, that produces the result
    ///    of the evaluation of the function <paramref name="func" />,
    ///    if in the process of such evaluation an exception has been thrown.
    /// </param>
    /// <param name="final">
    ///   A final action of no parameters and without result that is to be evaluated as the last
    ///  thing in the process of evaluation
    ///   of the function <paramref name="func" />.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of the function <paramref name="func" />, or its alternative computed by the
    ///    <paramref name="catcher" />
    ///    if an exception has been thrown.
    /// </returns>
    public static T TryToGet<T>(
      Func<T> func,
      Func<Exception, T> catcher,
      Action final = null)
    {
      // With a null dictionary this behaves as a single catch-all handler, with the catcher in the
      // fallback slot.
      return TryToGet(func, null, catcher, final);
    }

    /// <summary>
    ///   Tries to evaluate the function <paramref name="func" />.
    ///   If <paramref name="final" /> action is specified, it is invoked as the very last step in the processing,
    ///  independently
    ///    of whether exceptions have been thrown in the processing.
    /// </summary>
    /// <typeparam name="T">
    ///   The type of the result of the evaluation of the function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function of no parameters that is to be evaluated.
    /// </param>
    /// <param name="final">
    ///   A final action to be invoked as the last step in the process of evaluation of the function
    ///     <paramref name="func" />.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of the function <paramref name="func" />.
    /// </returns>
    public static T WithFinalization<T>(
      Func<T> func,
      Action final)
    {
      // When func is null and T is a reference type, default(T) is returned without calling
      // anything, and final is not run. For a value type a null func is still passed on, so
      // invoking it throws a NullReferenceException with nothing to catch it, after final has run.
      return func != null || (object) default(T) != null
        ? TryToGet(func, null, null, final)
        : default(T);
    }

    /// <summary>
    ///   Evaluates the function <paramref name="func" /> on the specified input parameter <paramref name="s" />
    ///   If <paramref name="final" /> action is specified, it is invoked as the very last step in the processing,
    ///  independently
    ///    of whether exceptions have been thrown in the processing.
    /// </summary>
    /// <typeparam name="S">
    ///   The type of the input parameter.
    /// </typeparam>
    /// <typeparam name="T">
    ///   The type of the result of the evaluation.
    /// </typeparam>
    /// <param name="s">
    ///   The input parameter.
    /// </param>
    /// <param name="func">
    ///   A one-parameter function that is to be evaluated.
    /// </param>
    /// <param name="final">
    ///   A one-parameter action to be invoked as the last the step in the evaluation of the function
    ///     <paramref name="func" />
    ///   using <paramref name="s" /> as its parameter.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of the function <paramref name="func" />.
    /// </returns>
    public static T WithFinalization<S, T>(
      S s,
      Func<S, T> func,
      Action<S> final)
    {
      // As in the parameterless overload, final is invoked with s only when the TryToGet path is
      // taken; a null final on that path throws inside the finally block.
      return func != null || (object) default(T) != null
        ? TryToGet(() => func(s), null, null, () => final(s))
        : default(T);
    }

    /// <summary>
    /// Calls func on s and always disposes s afterwards, even when func throws; the exception is
    /// not caught.
    /// </summary>
    public static T Using<S, T>(S s, Func<S, T> func)
      where S : IDisposable
    {
      return WithFinalization(s, func, s1 =>
      {
        // The null check lets a null disposable through, though func still receives the null.
        s1?.Dispose();
      });
    }

    /// <summary>
    ///   Tries to evaluate the specified function <paramref name="func" />; if an exception is being thrown,
    ///  and if the name of
    ///  its type belongs to the disjunction of the array <paramref name="exs" /> specifying the names of exception
    ///  types,
    ///   the process of evaluation of the function <paramref name="func" /> is being canceled and the function
    ///   evaluates to <c>null</c>; otherwise, the exception continues being thrown; if <paramref name="func" /> is
    ///  <c>null</c>
    ///    the function <paramref name="IgnoreException{Tr}" /> evaluates directly to <c>null</c>.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result of the evaluation of the specified function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function that is to be evaluated.
    /// </param>
    /// <param name="exs">
    ///   A list of names of exception types, such that if the name of the type of an exception that is being thrown
    ///  belongs to that list, the process of evaluation of the function <paramref name="func" /> is being canceled
    ///  and the
    ///  function evaluates to <c>null</c>; otherwise, the exception continue being thrown.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of the function <paramref name="func" /> if it evaluation, or <c>null</c> if
    ///  an exception thrown in the process of evaluation is being ignored on the basis of <paramref name="exs" />.
    /// </returns>
    public static Tr IgnoreException<Tr>(
      Func<Tr> func,
      params string[] exs) where Tr : class
    {
      // A null func yields null rather than throwing.
      if (func == null)
        return default(Tr);
      try
      {
        return func();
      }
      catch (Exception ex) when (exs.Contains(ex.GetType().Name))
      {
        return default(Tr);
      }
    }

    /// <summary>
    ///   Tries to evaluate the specified action <paramref name="func" />, but if an exception is being thrown,
    ///   and if the name of the
    ///   type of the exception belongs to the list of names <paramref name="exs" />
    ///    execution of <paramref name="func" /> is being canceled; any exceptions not ignored on the basis of
    ///   <paramref name="exs" />
    ///    is being thrown.
    /// </summary>
    /// <param name="func">
    ///   An action without returns value that is to be evaluated.
    /// </param>
    /// <param name="exs">
    ///   An array of names of exception types, such that if an evaluation of <paramref name="func" /> throws an exception
    ///  whose type name happens to be among those listed in this array, the process of evaluation of
    ///  <paramref name="func" />
    ///    is being canceled.
    /// </param>
    public static void IgnoreException(Action func, params string[] exs)
    {
      if (func == null)
        return;
      try
      {
        func();
      }
      catch (Exception ex) when (exs.Contains(ex.GetType().Name))
      {
      }
    }

    /// <summary>
    ///   Tries to evaluate the function <paramref name="func" />, and if an exception is being thrown in the process of such
    ///  evaluation,
    ///    and if the name of that exception's type belongs to the list provided in the array <paramref name="exs" />,
    ///  the exception continues being thrown;
    ///  if any other exception has been detected in the course of execution, the evaluation is canceled and
    ///  the function evaluates to <c>null</c>.
    ///  If <paramref name="func" /> is <c>null</c>, the function directly evaluates to <c>null</c>.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result of the function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function that is to be evaluated.
    /// </param>
    /// <param name="exs">
    ///   A list of names of exception types such that if an exception of the name from within this list is being detected
    ///  in the process of evaluation of the function <paramref name="func" />, it continues being thrown.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of <paramref name="func" />, or <c>null</c> if such evaluation wasn't possible.
    /// </returns>
    public static Tr IgnoreExceptionExcept<Tr>(Func<Tr> func, params string[] exs) where Tr : class
    {
      if (func == null)
        return default(Tr);
      try
      {
        return func();
      }
      catch (Exception ex) when (exs.Contains(ex.GetType().Name))
      {
        throw;
      }
      catch
      {
        return default(Tr);
      }
    }

    /// <summary>
    ///   Tries to evaluate the action specified by <paramref name="func" />, and if an exception is being thrown in such
    ///  processing,
    ///    and if the name of that exception's type belongs to the list provided in the array <paramref name="exs" />,
    ///  the exception continues being thrown; if any other exception has been detected in the course
    ///   of execution, the execution of <paramref name="func" /> is canceled silently.
    /// </summary>
    /// <param name="func">
    ///   A procedure that is to be evaluated.
    /// </param>
    /// <param name="exs">
    ///   A list of the names of exception types such that if an exception of the name from within this list is being
    ///   detected
    ///  in the process of evaluation of <paramref name="func" />, it continues being thrown.
    /// </param>
    public static void IgnoreExceptionExcept(Action func, params string[] exs)
    {
      if (func == null)
        return;
      try
      {
        func();
      }
      catch (Exception ex) when (exs.Contains(ex.GetType().Name))
      {
        throw;
      }
      catch
      {
      }
    }

    /// <summary>
    ///   If the provided function <paramref name="func" /> is <c>null</c> the function vacuously evaluates directly to
    ///  <c>null</c>,
    ///    otherwise it attempts to evaluate <paramref name="func" />, but if an exception is being thrown,
    ///     it ignores that aberration (without any error message, or any error handling whatever) and evaluates
    ///    to <c>null</c>,
    ///    in all other cases, <paramref name="func" /> evaluates normally to its value ignoring its standard which
    ///  occurs
    ///    when it throws an exception.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result of the function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function that is to be evaluated.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of <paramref name="func" />, or <c>null</c> if such evaluation would throw an
    ///  exception.
    /// </returns>
    public static Tr IgnoreAllExceptions<Tr>(Func<Tr> func) where Tr : class
    {
      if (func == null)
        return default(Tr);
      try
      {
        return func();
      }
      catch
      {
        return default(Tr);
      }
    }

    /// <summary>
    ///   If the object <paramref name="o" /> is <c>null</c> the function vacuously evaluates directly to <c>null</c>
    ///    and <paramref name="func" /> is not even evaluated; otherwise, it is attempted to evaluate
    ///    <paramref name="func" />, but if an exception is being thrown,
    ///     it ignores that aberration (without any error message, or any error handling whatever) and evaluates to
    ///     <c>null</c>,
    ///    in all other cases, <paramref name="func" /> evaluates normally to its value ignoring its standard which
    ///  occurs
    ///    when it throws an exception.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result of
    ///     <paramref name="func" />.
    /// </typeparam>
    /// <param name="o">
    ///   An object that is the possible subject to the function <paramref name="func" />.
    /// </param>
    /// <param name="func">
    ///   A function that is to be evaluated on the assumption that the object <paramref name="o" /> is not null.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of <paramref name="func" />, or <c>null</c> if either the object <paramref name="o" />
    ///    is <c>null</c> or <paramref name="func" /> throws an exception.
    /// </returns>
    public static Tr IgnoreAllExceptions<Tr>(object o, Func<Tr> func) where Tr : class
    {
      // A null subject is mapped to a null func, so func is never called and the result is null.
      return IgnoreAllExceptions(o == null ? null : func);
    }

    public static void IgnoreAllExceptions(Action func)
    {
      if (func == null)
        return;
      try
      {
        func();
      }
      catch
      {
      }
    }

    /// <summary>
    /// A null o skips the action entirely, without throwing.
    /// </summary>
    public static void IgnoreAllExceptions(object o, Action func)
    {
      IgnoreAllExceptions(o == null ? null : func);
    }

    /// <summary>
    ///   If the provided function <paramref name="func" /> is <c>null</c> the function vacuously evaluates directly to
    ///  <c>null</c>,
    ///    otherwise it attempts to evaluate <paramref name="func" />, but if an exception is being thrown,
    ///     it ignores that aberration without any error message, or any error handling whatever, but it evaluates to
    ///     <c>null</c>
    ///  instead;
    ///    in all other cases, <paramref name="func" /> evaluates normally to its value.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result of the function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function that is to be evaluated.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of <paramref name="func" />, or <c>null</c> if such evaluation would throw an
    ///  exception.
    /// </returns>
    public static Tr Nullify<Tr>(Func<Tr> func) where Tr : class
    {
      // Same result as IgnoreAllExceptions, but only System.Exception is caught here, through the
      // fallback of TryToGet.
      return func == null
        ? default(Tr)
        : TryToGet(func, ex => default(Tr));
    }

    /// <summary>
    ///   Evaluates to what the function <paramref name="func" /> evaluates to on the argument <paramref name="a1" />,
    ///   but if an exception is being thrown in the evaluation, it evaluations to <c>null</c>.
    /// </summary>
    /// <typeparam name="T1">
    ///   A type of the argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   The type of the output of the function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function that processes values of type <typeparamref name="T1" /> and whose results are of type
    ///  <typeparamref name="Tr" />.
    /// </param>
    /// <param name="a1">
    ///   An input parameter for the function <paramref name="func" />.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of <paramref name="func" />, and in the case that an exception is being thrown,
    ///  evaluates to null.
    /// </returns>
    public static Tr Nullify<T1, Tr>(Func<T1, Tr> func, T1 a1) where Tr : class
    {
      return Nullify(() => func(a1));
    }

    /// <summary>
    ///   Evaluates to what the function <paramref name="func" /> evaluates to on the arguments <paramref name="a1" />
    ///   and <paramref name="a2" />, but if an exception is being thrown in the evaluation, it evaluations to
    ///  <c>null</c>.
    /// </summary>
    /// <typeparam name="T1">
    ///   A type of the first argument.
    /// </typeparam>
    /// <typeparam name="T2">
    ///   The type of the second argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   The type of the output of the function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function that processes values of type <typeparamref name="T1" /> and <typeparamref name="T2" />, and
    ///   whose results are of type <typeparamref name="Tr" />.
    /// </param>
    /// <param name="a1">
    ///   The first input parameter for the function <paramref name="func" />.
    /// </param>
    /// <param name="a2">
    ///   The second input parameter for the function <paramref name="func" />.
    /// </param>
    /// <returns>
    ///   The result of the evaluation of <paramref name="func" />, and in the case that an exception is being thrown,
    ///  evaluates to null.
    /// </returns>
    public static Tr Nullify<T1, T2, Tr>(Func<T1, T2, Tr> func, T1 a1, T2 a2) where Tr : class
    {
      return Nullify(() => func(a1, a2));
    }

    /// <summary>
    ///   If the function <paramref name="func" />, while not being <c>null</c>, throws an exception in its evaluation,
    ///  the function <paramref name="ValNullify{Tr}" /> evaluates directly to a <c>null</c> value; if the function
    ///    <paramref name="func" /> is <c>null</c>,
    ///    <paramref name="ValNullify{Tr}" /> also evaluates directly to <c>null</c>;
    ///   otherwise <paramref name="ValNullify{Tr}" /> produces a wrapped value, such that it
    ///  evaluates to
    ///    a value, whose <see cref="P:System.Nullable`1.Value" /> property is the evaluation of the function
    ///    <paramref name="func" />, whose <see cref="P:System.Nullable`1.HasValue" /> is always <c>true</c>.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the evaluation of the function <paramref name="func" />.
    /// </typeparam>
    /// <param name="func">
    ///   A function to be evaluated.
    /// </param>
    /// <returns>
    ///   The value consisting of a <c>true</c> value of <see cref="P:System.Nullable`1.HasValue" />
    ///   and of the evaluated value of the function <paramref name="func" />.
    /// </returns>
    public static Tr? ValNullify<Tr>(Func<Tr> func) where Tr : struct
    {
      // The cast to Tr? comes before the catch, so a successful call always has a value and only
      // failure or a null func gives an empty result.
      return func != null
        ? TryToGet(() => (Tr?) func(), ex => default(Tr?))
        : default(Tr?);
    }

    /// <summary>
    ///   Converts a pure 'Try' function into the one that throws an exception whenever the former fails to evaluate.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result.
    /// </typeparam>
    /// <param name="tryFun">
    ///   A pure 'Try' function.
    ///   A function that returns <c>true</c> if an evaluation succeeded and <c>false</c> if evaluation failed.
    /// </param>
    /// <param name="msg">
    ///   An error message to be present during the 'Throw' stage of processing.
    /// </param>
    /// <returns>
    ///   The 'Throwing' version of a function given in <paramref name="tryFun" />.
    /// </returns>
    public static Func<Tr> ConvertTrierToThrower<Tr>(TryXxxFunc<Tr> tryFun, string msg = null)
    {
      // Every failure raises a plain Exception; callers can only tell failures apart by the
      // message, which defaults to "Failed.".
      return () =>
      {
        if (!tryFun(out var tr))
          throw new Exception(msg ?? "Failed.");
        return tr;
      };
    }

    /// <summary>
    ///   Converts a 'Try'-alike function 'R Try(Ts inp, out R res)' into a pure 'Throw' function 'R Throw(Ts inp)'.
    /// </summary>
    /// <typeparam name="Ts">
    ///   The type of the input argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   The type of the result.
    /// </typeparam>
    /// <param name="tryFun"></param>
    /// <param name="msg"></param>
    /// <returns>
    ///   The 'Throwing' version of a function given in <paramref name="tryFun" />.
    /// </returns>
    public static Func<Ts, Tr> ConvertTrierToThrower<Ts, Tr>(
      TryXxxFunc<Ts, Tr> tryFun,
      string msg = null)
    {
      return inp =>
      {
        if (!tryFun(inp, out var tr))
          throw new Exception(msg ?? "Failed.");
        return tr;
      };
    }

    /// <summary>
    ///   Converts a 'Try'-alike function 'R Try(Ts1 inp1, Ts2 inp2, out R res)' into a pure 'Throw' function
    ///    'R Throw(Ts1 inp1, Ts2 inp2)'.
    /// </summary>
    /// <typeparam name="Ts1">
    ///   A type of the first argument.
    /// </typeparam>
    /// <typeparam name="Ts2">
    ///   A type of the second argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   A type of the result.
    /// </typeparam>
    /// <param name="tryFun"></param>
    /// <param name="msg"></param>
    /// <returns>
    ///   The 'Throwing' version of a function given in <paramref name="tryFun" />.
    /// </returns>
    public static Func<Ts1, Ts2, Tr> ConvertTrierToThrower<Ts1, Ts2, Tr>(
      TryXxxFunc<Ts1, Ts2, Tr> tryFun,
      string msg = null)
    {
      return (i1, i2) =>
      {
        if (!tryFun(i1, i2, out var tr))
          throw new Exception(msg ?? "Failed.");
        return tr;
      };
    }

    /// <summary>
    ///   Converts a pure 'Try' function into one that produces <c>null</c> iff (1) the function <paramref name="tryFun" />
    ///    is unable to produce a result or (2) if the result itself is <c>null</c>.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result.
    /// </typeparam>
    /// <param name="tryFun">
    ///   A pure 'Try' function, that produces <c>true</c> if the evaluation
    ///     was succesful and <c>false</c> if it wasn't.
    /// </param>
    /// <returns>
    ///   A function that evaluates to <c>null</c> iff (1) the function <paramref name="tryFun" />
    ///    is unable to produce a result or (2) if the result itself is <c>null</c>.
    /// </returns>
    public static Func<Tr> ConvertTrierToMaybeSayer<Tr>(TryXxxFunc<Tr> tryFun) where Tr : class
    {
      // A successful call that returns null cannot be told apart from a failed one.
      return () => tryFun(out var tr) ? tr : default;
    }

    /// <summary>
    ///   Converts a 'Try'-alike function 'R Try(Ts inp, out R res)' into a pure function 'R Throw(Ts inp)' that produces
    ///  <c>null</c>
    ///    if either (1) the operation provided in the input <paramref name="tryFun" /> was unable to produce a result or
    ///  (2) if
    ///    the result itself is found to be <c>null</c>.
    /// </summary>
    /// <typeparam name="Ts">
    ///   A type of the input argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   A type of the result.
    /// </typeparam>
    /// <param name="tryFun">
    ///   A 'Try'-alike function that either provides a result or it fails.
    /// </param>
    /// <returns>
    ///   A 'Throwing' version of a function in the input <paramref name="tryFun" /> that is allowed to produce
    ///    <c>null</c> but does not throw an exception under any circumstances.
    /// </returns>
    public static Func<Ts, Tr> ConvertTrierToMaybeSayer<Ts, Tr>(TryXxxFunc<Ts, Tr> tryFun)
      where Tr : class
    {
      return inp => tryFun(inp, out var tr) ? tr : default;
    }

    /// <summary>
    ///   Converts a 'Try'-alike function 'R Try(Ts1 inp2, Ts2 inp, out R res)' into a pure function
    ///    'R Throw(Ts1 inp1, Ts2 inp2)' that produces
    ///  <c>null</c> if either (1) the operation provided in the input <paramref name="tryFun" /> was unable to
    ///  produce a result or
    ///  (2) if the result itself is found to be <c>null</c>.
    /// </summary>
    /// <typeparam name="Ts1">
    ///   The type of the first input argument.
    /// </typeparam>
    /// <typeparam name="Ts2">
    ///   The type of the second input argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   The type of the result.
    /// </typeparam>
    /// <param name="tryFun">
    ///   A 'Try'-alike function that either provides a result or it fails.
    /// </param>
    /// <returns>
    ///   A 'Throwing' version of a function in the input <paramref name="tryFun" /> that is allowed to produce
    ///    <c>null</c> but does not throw an exception under any circumstances.
    /// </returns>
    public static Func<Ts1, Ts2, Tr> ConvertTrierToMaybeSayer<Ts1, Ts2, Tr>(
      TryXxxFunc<Ts1, Ts2, Tr> tryFun)
      where Tr : class
    {
      return (i1, i2) => tryFun(i1, i2, out var tr) ? tr : default;
    }

    /// <summary>
    ///   Converts a pure 'Try' function into the one that produces a non-truthy value iff the function
    ///  <c>tryFun</c> <paramref name="tryFun" />
    ///    is unable to produce a result.
    /// </summary>
    /// <typeparam name="Tr">
    ///   The type of the result.
    /// </typeparam>
    /// <param name="tryFun">
    ///   A pure 'Try' function, that produces <c>true</c> if the evaluation
    ///     was succesful and <c>false</c> if it wasn't.
    /// </param>
    /// <returns></returns>
    public static Func<Tr?> ConvertValTrierToMaybeSayer<Tr>(TryXxxFunc<Tr> tryFun)
      where Tr : struct
    {
      // Unlike the reference-type version, the nullable wrapper keeps success apart from failure
      // even when the value is default(Tr).
      return () => tryFun(out var tr) ? (Tr?) tr : null;
    }

    /// <summary>
    ///   Converts a 'Try'-alike function 'R Try(Ts inp, out R res)' into a pure function 'R Throw(Ts inp)' that produces
    ///  a value
    ///    that is truthy as long as the operation provided in the input
    ///    <paramref name="tryFun" /> was successful or falsy if it has failed.
    /// </summary>
    /// <typeparam name="Ts">
    ///   A type of the input argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   A type of the result.
    /// </typeparam>
    /// <param name="tryFun">
    ///   A 'Try'-alike function that either provides a result or it fails.
    /// </param>
    /// <returns>
    ///   A 'Throwing' version of a function in the input <paramref name="tryFun" /> that is allowed to produce a falsy
    ///    result
    ///    but does not throw an exception under any circumstances.
    /// </returns>
    public static Func<Ts, Tr?> ConvertValTrierToMaybeSayer<Ts, Tr>(TryXxxFunc<Ts, Tr> tryFun)
      where Tr : struct
    {
      return inp => tryFun(inp, out var tr) ? (Tr?) tr : null;
    }

    /// <summary>
    ///   Converts a 'Try'-alike function 'R Try(Ts1 inp1, Ts2 inp2, out R res)' into a pure function  'R Throw(Ts1 inp1,
    ///   Ts2 inp2)' that produces a value
    ///    that is truthy as long as the operation provided in the input
    ///    <paramref name="tryFun" /> was successful or falsy if it has failed.
    /// </summary>
    /// <typeparam name="Ts1">
    ///   The type of the first argument.
    /// </typeparam>
    /// <typeparam name="Ts2">
    ///   The type of the second argument.
    /// </typeparam>
    /// <typeparam name="Tr">
    ///   The type of the result.
    /// </typeparam>
    /// <param name="tryFun">
    ///   A 'Try'-alike function that either provides a result or it fails.
    /// </param>
    /// <returns>
    ///   A 'Throwing'-alike function that produces
    ///    a value that is truthy as long as the operation provided in the input
    ///    <paramref name="tryFun" /> was successful or falsy if it has failed.
    /// </returns>
    public static Func<Ts1, Ts2, Tr?> ConvertValTrierToMaybeSayer<Ts1, Ts2, Tr>(
      TryXxxFunc<Ts1, Ts2, Tr> tryFun)
      where Tr : struct
    {
      return (i1, i2) => tryFun(i1, i2, out var tr) ? (Tr?) tr : null;
    }
  }
}
