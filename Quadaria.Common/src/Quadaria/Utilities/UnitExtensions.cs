using System;

namespace Quadaria.Utilities
{
  public static class TaskUtil
  {
    /// <summary>
    /// Allows to await synchronization context, like await mainWindow.Dispatcher
    /// or await Syncontext.UI, which means when you call this method, it returns in calling synchronization context.
    /// </summary>
    /// <param name="context"></param>
    /// <returns>awaiter</returns>
    public static SyncContextAwaiter GetAwaiter(
      this System.Threading.SynchronizationContext context)
    {
      return new SyncContextAwaiter(context);
    }

    /// <summary>
    /// Allows to await when synchronization context has a certain name, 
    /// like `await new SyncContextText(c => Regex.IsMatch(c.ToString(), "(?i:WindowsFormsSynchronizationContext)"))`
    /// which means the next line will be returned in this synchronization context.
    /// </summary>
    /// <param name="cond"></param>
    /// <returns></returns>
    public static SyncContextAwaiter GetAwaiter(
      this SyncContextText cond)
    {
      return new SyncContextAwaiter(cond);
    }

    public static bool NowIn(
      this System.Threading.SynchronizationContext context)
    {
      // Compares by reference, so an equivalent but different context instance gives false.
      return System.Threading.SynchronizationContext.Current == context;
    }

    /// <summary>
    /// Block the current thread until the current <seealso cref="T:System.Threading.WaitHandle" /> receives a signal,
    /// using a 32-bit signed integer to specify the time interval in milliseconds, a value that makes
    /// the call exit the synchronization context, and an <see cref="T:System.Action" />
    /// delegate to release the mutex.
    /// </summary>
    /// <param name="mutex">The mutex.</param>
    /// <param name="release">The releasing action delegate if successful.</param>
    /// <param name="ms">The number of milliseconds to wait, or -1 (<see cref="F:System.Threading.Timeout.Infinite" />) to wait indefinitely.</param>
    /// <param name="exitContext">true to exit the synchronization domain for the context before the wait (if in a synchronized context), and reacquire it afterward; otherwise, false.</param>
    /// <returns><c>true</c> if the current instance receives a signal; <c>false</c> if the mutex is null or the wait timed out.</returns>
    public static bool WaitOneEx(
      this System.Threading.Mutex mutex,
      out System.Action release,
      int ms = 0,
      bool exitContext = false)
    {
      release = () => { };
      // A null mutex or a timed-out wait returns false and leaves release as a no-op, so callers
      // can always invoke release without checking.
      if (!(mutex?.WaitOne(ms, exitContext) ?? false))
        return false;
      // Release is set only after the wait succeeds, so the mutex is released only by a caller
      // that owns it, on the thread that waited.
      release = () => mutex.ReleaseMutex();
      return true;
    }

    /// <summary>
    /// Thread-safe Sleep way without locking.
    /// <para>Check the <see cref="P:System.Threading.Thread.CurrentThread.IsThreadPoolThread"/> and <see cref="P:System.Threading.SynchronizationContext.Current"/> first, 
    /// if it in a thread pool thread or the current thread has a synchronization context (captured by UI thread or others),
    /// then use a locking-free Task.Delay().Wait() instead, otherwise, we use a simple Thread.Sleep.
    /// </para>
    /// </summary>
    /// <param name="ms"></param>
    public static void Sleep(int ms)
    {
        var hasSynchronizationContext = System.Threading.SynchronizationContext.Current != null;

        // Pool threads and threads with a context wait on a Task.Delay. Other threads use
        // Thread.Sleep; both block the calling thread for ms milliseconds.
        if (System.Threading.Thread.CurrentThread.IsThreadPoolThread || hasSynchronizationContext)
            System.Threading.Tasks.Task.Delay(ms).Wait();
        else
            System.Threading.Thread.Sleep(ms);
    }


    /// <summary>
    /// Retries the function execution if thrown exceptions.
    /// </summary>
    /// <typeparam name="Tr"></typeparam>
    /// <param name="fun">The functional delegate.</param>
    /// <param name="timeout">The timeout estimate. (use null or a negative value for default maximal timeout estimate (20ms), Default Value = null)</param>
    /// <param name="final">If true, retry util final succeeded.</param>
    /// <param name="throw">If true, it will throw the exception if thrown in the last iteration.</param>
    /// <exception cref="AggregateException">Sample Usage: </exception>
    /// <returns>The primitive result</returns>
    /// <example>
    /// <code>
    /// RetryWhenException<int>(() => { if (n-- == 0) throw new OverflowException(); else return 10; }, 5, final: false, @throw: true);
    /// </code>
    /// </example>
    public static Tr RetryWhenException<Tr>(Func<Tr> fun, int? timeout = default, bool final = false, bool @throw = false)
    {
      var res = default(Tr);
      Exception? exception;
      // A null or negative timeout falls back to 20 ms. The assignment writes 20 into the local
      // parameter as well, so the caller's value is unchanged.
      var totalTime = (timeout is null || timeout < 0 ? (timeout = 20) : timeout).Value;
      int C = 10; //sampling size for a given nominal total timeout
      var N = 0;
      do
      {
        // Clears the previous attempt's exception so a later success is not read as a failure by
        // the loop test or the final rethrow.
        exception = null;
        try
        {
          res = fun();
        }
        catch (Exception e)
        {
          exception = e;
        }

        // Stops on the first success when final is false, or on the first failure when final is
        // true; otherwise retries. The attempt with N == C - 1 is the last, so at most C = 10
        // calls are made.
        if (!(final ^ exception is not null) || (N >= C - 1)) break;
        // Each pause is an equal slice of the total in whole milliseconds: the default 20 gives 20
        // / 10 = 2 ms per retry. A total below C gives 0 ms, so the retries run with no pause.
        Sleep(totalTime / C);
        N++; //retry and increase the counter
      } while (true);

      // Only the exception from the last attempt is rethrown. When @throw is false and every
      // attempt failed, the result is default(Tr).
      if (@throw && exception is not null)
        throw exception;

      return res;
    }

    /// <summary>
    /// Retries the function execution if thrown exceptions. Very simple arg to just pass into the function.
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="Tr"></typeparam>
    /// <param name="fun">The function.</param>
    /// <param name="timeout">The timeout.</param>
    /// <param name="a1">The arg1.</param>
    /// <returns></returns>
    public static Tr RetryWhenException<T1, Tr>(Func<T1, Tr> fun, int? timeout, T1 a1) =>
      RetryWhenException<Tr>(() => fun(a1), timeout);

    /// <summary>
    /// Retries the execution if exceptions thrown. Very simple args to just pass into the function.
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="Tr"></typeparam>
    /// <param name="fun">The function.</param>
    /// <param name="timeout">The timeout.</param>
    /// <param name="a1">The arg1.</param>
    /// <param name="a2">The arg2.</param>
    /// <returns></returns>
    public static Tr RetryWhenException<T1, T2, Tr>(Func<T1, T2, Tr> fun, int? timeout, T1 a1, T2 a2) =>
      RetryWhenException<Tr>(() => fun(a1, a2), timeout);
  }


  public readonly struct SyncContextAwaiter :
    System.Runtime.CompilerServices.INotifyCompletion
  {
    /// <summary>
    /// One shared delegate runs the posted continuation, so each await passes only the continuation
    /// as state and allocates no new callback.
    /// </summary>
    private static readonly System.Threading.SendOrPostCallback
      _postCallback = (System.Threading.SendOrPostCallback) (state =>
                                                             ((System.Action) state)());


    private readonly SyncContextText cond;

    private readonly System.Threading.SynchronizationContext? target;

    public SyncContextAwaiter(SyncContextText aCond)
    {
      cond = aCond;
      target = null;
    }

    /// <summary>
    /// Matches by reference equality against the given context, so awaiting it completes at once
    /// only when that exact instance is current.
    /// </summary>
    public SyncContextAwaiter(System.Threading.SynchronizationContext aContext)
    {
      target = aContext;
      cond = new SyncContextText(c => aContext == c);
    }

    /// <summary>
    /// When the current context already matches the condition, await continues inline without
    /// posting. A null current context is passed to the condition as null.
    /// </summary>
    public bool IsCompleted => cond(System.Threading.SynchronizationContext.Current);

    /// <summary>
    /// Posts to the target context when one was given; otherwise to whatever context is current at
    /// suspension, so a mismatched condition await resumes there and is checked again only if the
    /// caller awaits again. Without a target this throws if SynchronizationContext.Current is null.
    /// </summary>
    public void OnCompleted(System.Action continuation) =>
      (target ?? System.Threading.SynchronizationContext.Current).Post(_postCallback, continuation);

    public void GetResult()
    {
    }
  }


  /// <summary>
  /// This class holds a units type conversion factor and a unit name.
  /// </summary>
  public class UnitConversion
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UnitConversion" /> class.
    /// </summary>
    /// <param name="conversion_factor">The conversion factor to CONFIG unit system.</param>
    /// <param name="unit">The unit name.</param>
    public UnitConversion(double conversion_factor, string unit)
    {
      _conversion_factor = conversion_factor;
      _unit = unit;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UnitConversion" /> class.
    /// </summary>
    /// <param name="unit">The unit name.</param> 
    public UnitConversion(string unit = "")
    {
      _conversion_factor = 1;
      _unit = unit;
    }

    /// <summary>
    /// Both fields are readonly, so an instance never changes after construction.
    /// </summary>
    private readonly string _unit;
    /// <summary>
    /// Gets the unit name.
    /// </summary>
    public string unit { get => _unit; }

    /// <summary>
    /// Converts internal unit system instance to a string.
    /// </summary>
    /// <returns>string representing the units</returns>
    public override string ToString()
    {
      return _unit;
    }

    /// <summary>
    /// Gets the unit name surrounded by brackets ([ ]).
    /// </summary>
    public string unitB
    {
      get
      {
        return "[" + _unit + "]";
      }
    }

    /// <summary>
    /// Multiplying by this factor converts from the unit to the base system, and dividing converts
    /// back. For "cm" with a metre base it is 0.01, so 250 cm becomes 2.5.
    /// </summary>
    private readonly double _conversion_factor;
    /// <summary>
    /// Converts a scaler value to the internal unit system.
    /// </summary>
    /// <param name="num">The scaler value.</param>
    /// <returns>the scaled number.</returns>
    public double toBase(double num = 1)
    {
      return num * _conversion_factor;
    }

    /// <summary>
    /// Converts a number list to internal unit system.
    /// </summary>
    /// <param name="nums">The number list.</param>
    /// <returns>the number list in base unit system.</returns>
    public System.Collections.Generic.List<double> toBase(System.Collections.Generic.List<double> nums)
    {
      var ret = new System.Collections.Generic.List<double>();
      foreach (var num in nums)
      {
        ret.Add(num * _conversion_factor);
      }

      return ret;
    }

    /// <summary>
    /// Converts a vector to internal unit system.
    /// </summary>
    /// <param name="vec">A vector.</param>
    /// <returns>converted to base units <see cref="Geometry.Vector3" /></returns>
    public Geometry.Vector3 toBase(Geometry.Vector3 vec)
    {
      return vec * _conversion_factor;
    }

    /// <summary>
    /// Converts a vector list to internal unit system.
    /// </summary>
    /// <param name="vecs">The vector list.</param>
    /// <returns><see cref="Geometry.Vector3" /> list of converted base values.</returns>
    public System.Collections.Generic.List<Geometry.Vector3> toBase(
      System.Collections.Generic.List<Geometry.Vector3> vecs)
    {
      var ret = new System.Collections.Generic.List<Geometry.Vector3>();
      foreach (var v in vecs)
      {
        ret.Add(toBase(v));
      }

      return ret;
    }

    /// <summary>
    /// Converts a point to internal unit system.
    /// </summary>
    /// <param name="poi">The <see cref="Geometry.Point3"/>.</param>
    /// <returns><see cref="Geometry.Point3" /> in base unit system.</returns>
    public Geometry.Point3 toBase(Geometry.Point3 poi)
    {
      return poi * _conversion_factor;
    }

    /// <summary>
    /// Converts a double array to internal unit system.
    /// </summary>
    /// <param name="arr">The double array.</param>
    /// <returns>The double array of converted base value.</returns>
    public double[] toBase(double[] arr)
    {
      double[] ret = new double[arr.Length];
      for (int i = 0; i < arr.Length; i++)
      {
        ret[i] = arr[i] * _conversion_factor;
      }

      return ret;
    }

    /// <summary>
    /// Converts a unit-system triangle mesh to internal one.
    /// </summary>
    /// <param name="m">The mesh.</param>
    /// <returns>converted triangle mesh of type T <see cref="Geometry.IMesh" /> internally.</returns>
    public T toBaseMesh<T>(T m) where T : Quadaria.Geometry.IMesh
    {
      var ret = (T) m.Copy();
      int iV = 0;
      // The factor is narrowed to float for the vertex coordinates, so mesh conversion loses
      // precision compared with the double overloads.
      var f = (float) _conversion_factor;
      // With a factor of exactly 1 the mesh copy is returned unchanged. Vertices are written back
      // in the order Vertices enumerates them, which assumes indices start at 0 and are
      // contiguous.
      if (f != 1)
        foreach (Geometry.Point3 p in m.Vertices)
          ret.SetVertex(iV++, new Geometry.Point3(p.X * f, p.Y * f, p.Z * f));
      return ret;
    }

    /// <summary>
    /// Converts a internal triangle mesh to unit-system one.
    /// </summary>
    /// <param name="m">The mesh.</param>
    /// <returns>converted triangle mesh of type T <see cref="Geometry.IMesh" /> back to user interface.</returns>
    public T toUnitMesh<T>(T m) where T : Quadaria.Geometry.IMesh
    {
      var ret = (T) m.Copy();
      int iV = 0;
      // The inverse is taken in double and then narrowed to float. A zero factor gives infinity
      // here.
      var f = (float) (1 / _conversion_factor);
      if (f != 1)
        foreach (Geometry.Point3 p in m.Vertices)
          ret.SetVertex(iV++, new Geometry.Point3(p.X * f, p.Y * f, p.Z * f));
      return ret;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="num">The converted double value.</param>
    /// <returns>value converted to the unit system as double.</returns>
    public double toUnit(double num)
    {
      // A zero factor gives infinity or NaN; nothing here guards against it.
      return num / _conversion_factor;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="nums">The double list.</param>
    /// <returns>double list converted to the unit system as double list.</returns>
    public System.Collections.Generic.List<double> toUnit(System.Collections.Generic.List<double> nums)
    {
      var ru = new System.Collections.Generic.List<double>();
      foreach (var num in nums)
      {
        ru.Add(num / _conversion_factor);
      }

      return ru;
    }


    /// <summary>
    /// Converts a value to unit system recursively.
    /// </summary>
    /// <param name="nums">The double enumerable with internal units.</param>
    /// <returns>double list converted to the unit system as double list recursively.</returns>
    public System.Collections.Generic.IEnumerable<double> toUnit(System.Collections.Generic.IEnumerable<double> nums)
    {
      var ru = new System.Collections.Generic.List<double>();
      foreach (var num in nums)
        ru.Add(num / _conversion_factor);
      return ru;
    }


    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="nums">The double list.</param>
    /// <returns>double list converted to the unit system as double list.</returns>
    public System.Collections.Generic.List<double> toUnit(
      System.Collections.Generic.IList<double> nums)
    {
      var ru = new System.Collections.Generic.List<double>();
      foreach (var num in nums)
      {
        ru.Add(num / _conversion_factor);
      }

      return ru;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="nums">The readonly double list.</param>
    /// <returns>readonly double list converted to the unit system as double list.</returns>
    public System.Collections.Generic.List<double> toUnit(
      System.Collections.Generic.IReadOnlyList<double> nums)
    {
      var ru = new System.Collections.Generic.List<double>();
      foreach (var num in nums)
      {
        ru.Add(num / _conversion_factor);
      }

      return ru;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="llnums">The complex double list.</param>
    /// <returns>complex double list converted to the unit system as double list.</returns>
    public System.Collections.Generic.IList<System.Collections.Generic.IList<double>> toUnit(
      System.Collections.Generic.IList<System.Collections.Generic.IList<double>> llnums)
    {
      var ru = new System.Collections.Generic.List<System.Collections.Generic.IList<double>>();
      foreach (var num in llnums)
      {
        // This picks the IList<double> overload, which returns a new List<double>. Each inner list
        // is copied, not changed in place.
        ru.Add(toUnit(num));
      }

      return ru;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="lllnums">The "more complex" double list.</param>
    /// <returns>"more complex" double list converted to the unit system as double list.</returns>
    public System.Collections.Generic.IList<System.Collections.Generic.IList<System.Collections.Generic.IList<double>>>
      toUnit(
      System.Collections.Generic.IList<System.Collections.Generic.IList<System.Collections.Generic.IList<double>>>
        lllnums)
    {
      var ru =
        new System.Collections.Generic.List<
          System.Collections.Generic.IList<System.Collections.Generic.IList<double>>>();
      foreach (var num in lllnums)
      {
        ru.Add(toUnit(num));
      }

      return ru;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="llllnums">The "more more complex" list.</param>
    /// <returns>"more more complex" double list converted to the unit system as double list.</returns>
    public System.Collections.Generic.IList<
        System.Collections.Generic.IList<System.Collections.Generic.IList<System.Collections.Generic.IList<double>>>>
      toUnit(
        System.Collections.Generic.IList<
          System.Collections.Generic.IList<System.Collections.Generic.IList<System.Collections.Generic.IList<double>>>>
          llllnums)
    {
      var ru = new System.Collections.Generic.List<
        System.Collections.Generic.IList<System.Collections.Generic.IList<System.Collections.Generic.IList<double>>>>();
      foreach (var num in llllnums)
      {
        ru.Add(toUnit(num));
      }

      return ru;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="llnums">The internal complex units.</param>
    /// <returns>The converted "complex" units to the user unit system list.</returns>
    public System.Collections.Generic.List<System.Collections.Generic.List<double>> toUnit(
      System.Collections.Generic.List<System.Collections.Generic.List<double>> llnums)
    {
      var ru = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
      foreach (var num in llnums)
      {
        // Each inner list goes to the List<double> overload, so all levels are copied as new
        // lists.
        ru.Add(toUnit(num));
      }

      return ru;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="lllnums">The internal "more-more complex" units.</param>
    /// <returns>The converted "more complex" units to the user unit system list.</returns>
    public System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<double>>> 
      toUnit(System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<double>>> lllnums)
    {
      var ru = new System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<double>>>();
      foreach (var num in lllnums)
      {
        ru.Add(toUnit(num));
      }

      return ru;
    }

    /// <summary>
    /// Converts a value to unit system.
    /// </summary>
    /// <param name="llllnums">The internal "more-more complex" units.</param>
    /// <returns>The converted "more complex" units to the user unit system list.</returns>
    public System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<double>>>>
      toUnit(System.Collections.Generic.List<
          System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<double>>>>
        llllnums)
    {
      var ru =
        new System.Collections.Generic.List<
          System.Collections.Generic.List<
            System.Collections.Generic.List<System.Collections.Generic.List<double>>>>();
      foreach (var num in llllnums)
      {
        ru.Add(toUnit(num));
      }

      return ru;
    }

    /// <summary>
    /// Converts a vector to unit system.
    /// </summary>
    /// <param name="vec">The <see cref="Geometry.Vector3" /> in internal units.</param>
    /// <returns>The converted <see cref="Geometry.Vector3" /> in user-unit system.</returns>
    public Geometry.Vector3 toUnit(Geometry.Vector3 vec)
    {
      return vec / _conversion_factor;
    }

    /// <summary>
    /// Converts a vector to unit system.
    /// </summary>
    /// <param name="poi">The <see cref="Geometry.Point3" /> vector in internal units.</param>
    /// <returns>The converted <see cref="Geometry.Point3" /> in user-unit system.</returns>
    public Geometry.Point3 toUnit(Geometry.Point3 poi)
    {
      return poi / _conversion_factor;
    }

    /// <summary>
    /// Converts an array to unit system.
    /// </summary>
    /// <param name="arr">The internal system array.</param>
    /// <returns>The converted array in user-unit system.</returns>
    public double[] toUnit(double[] arr)
    {
      double[] ret = new double[arr.Length];
      for (int i = 0; i < arr.Length; i++)
      {
        ret[i] = arr[i] / _conversion_factor;
      }

      return ret;
    }

    /// <summary>
    /// Converts a vector list to unit system recursively.
    /// </summary>
    /// <param name="vecs">The internal system enumerable vectors.</param>
    /// <returns>The recursively converted <see cref="Geometry.Vector3"/> vectors in user-unit system as enumerable.</returns>
    public System.Collections.Generic.IEnumerable<Geometry.Vector3> toUnit(
      System.Collections.Generic.IEnumerable<Geometry.Vector3> vecs) =>
        System.Linq.Enumerable.Select<Geometry.Vector3, Geometry.Vector3>(vecs, toUnit);

    /// <summary>
    /// Converts a vector list to unit system recursively.
    /// </summary>
    /// <param name="vecs">The internal system 2-level enumerable vectors.</param>
    /// <returns>The recursively converted <see cref="Geometry.Vector3"/> vectors in user-unit system as enumerable (at the second level).</returns>
    public System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<Geometry.Vector3>> toUnit(
      System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<Geometry.Vector3>> vecs) =>
        System.Linq.Enumerable.Select(vecs, i => System.Linq.Enumerable.Select(i, toUnit));

    /// <summary>
    /// Converts a vector list to unit system recursively.
    /// </summary>
    /// <param name="vecs">The internal system 3-level enumerable vectors.</param>
    /// <returns>The recursively converted <see cref="Geometry.Vector3"/> vectors in user-unit system as enumerable (at the third level).</returns>
    public System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<Geometry.Vector3>>>
      toUnit(
        System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<Geometry.Vector3>>> vecs) =>
          System.Linq.Enumerable.Select(vecs, i => System.Linq.Enumerable.Select(i, toUnit));

    /// <summary>
    /// Converts a vector list to unit system recursively.
    /// </summary>
    /// <param name="vecs">The internal system list of vectors.</param>
    /// <returns>The recursively converted list of <see cref="Geometry.Vector3"/> vectors in user-unit system.</returns>
    public System.Collections.Generic.List<Geometry.Vector3> toUnit(System.Collections.Generic.List<Geometry.Vector3> vecs)
    {
      var result = new System.Collections.Generic.List<Geometry.Vector3>(vecs.Count);
      foreach (var v in vecs)
        result.Add(toUnit(v));
      return result;
    }

    /// <summary>
    /// Converts a vector list to unit system recursively.
    /// </summary>
    /// <param name="vecs">The internal enumerable list of vectors.</param>
    /// <returns>The recursively converted list of <see cref="Geometry.Vector3"/> vectors in user-unit system.</returns>
    public System.Collections.Generic.List<Geometry.Vector3> toUnit(
      System.Collections.Generic.IList<Geometry.Vector3> vecs)
    {
      var result = new System.Collections.Generic.List<Geometry.Vector3>(vecs.Count);
      foreach (var v in vecs)
        result.Add(toUnit(v));
      return result;
    }

    /// <summary>
    /// Converts a complex vector list to unit system recursively.
    /// </summary>
    /// <param name="vecs">The internal complex 2-level system list of vectors.</param>
    /// <returns>The recursively converted 2-level list of <see cref="Geometry.Vector3"/> vectors in user-unit system.</returns>
    public System.Collections.Generic.List<System.Collections.Generic.List<Geometry.Vector3>> toUnit(
      System.Collections.Generic.List<System.Collections.Generic.List<Geometry.Vector3>> vecs)
    {
      var result =
        new System.Collections.Generic.List<System.Collections.Generic.List<Geometry.Vector3>>(vecs.Count);
      foreach (var v in vecs)
      {
        var res =
          new System.Collections.Generic.List<Geometry.Vector3>(v.Count);
        foreach (var v2 in v)
          res.Add(toUnit(v2));

        result.Add(res);
      }

      return result;
    }
  }
}
