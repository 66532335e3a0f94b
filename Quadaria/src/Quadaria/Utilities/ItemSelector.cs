/*
 * Maps string ids to objects so that items can be looked up by id, by numeric index, or by regular
 * expression. enlist stores ids beginning with '&' as compiled patterns (without the '&') and all
 * others as exact keys. select prefers exact matches and falls back to the patterns.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Quadaria.Models;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Allows selection of arrays in instances of classes like ModelDisplacement and STForceDisplacement by id [string] as well from a regular expression, 
  /// </summary>
  public class ItemSelector<T>
  {
    Dictionary<string, T> _id2Obj = new Dictionary<string, T>();
    List<Pair<Regex, T>> _regex2Obj = new List<Pair<Regex, T>>();

    public void enlist(List<string> ids, T obj) 
    {
      foreach (string id in ids)
      {
        // A repeated plain id overwrites the earlier entry, so the last object enlisted for that
        // id wins.
        if (!id.StartsWith("&"))
          _id2Obj[id] = obj;
        else
        {
          String r = id.Substring(1, id.Length - 1);
          try  // handleing of regular exceptions errors
          {
            _regex2Obj.Add(new Pair<Regex, T>(new Regex(r), obj));
          }
          catch (Exception e)
          {
            string msg = "Error in regular expression '" + r + "':\n" + e.Message;
            // Any failure to build the Regex is rethrown as a ModelException, with the faulty
            // pattern included in the message.
            throw new ModelException(msg);
          }
        }
      }
    }

    public T select(string id, int ind)
    {
      // Exact lookup checks the id first and then the index written as a string. For example,
      // select("beam", 3) also finds an entry enlisted as "3".
      if (_id2Obj.ContainsKey(id))
        return _id2Obj[id];
      if (_id2Obj.ContainsKey(ind.ToString()))
        return _id2Obj[ind.ToString()];
      T res = default(T);
      // The loop does not stop at a match, so the last matching pattern in enlist order decides
      // the result. With no match at all, the result is default(T).
      foreach (Pair<Regex, T> reg_pair in _regex2Obj)
      {  
        if (reg_pair.First.IsMatch(id))
          res = reg_pair.Second;
        if (reg_pair.First.IsMatch(ind.ToString()))
          res = reg_pair.Second;                    
      }
     return res;   
    }
  }
}
