// Replacement of the parser-generator library: a regex lexer and an SLR(1) parser whose conflicts are resolved by declared precedence and associativity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Piglet.Lexer
{
    /// <summary>
    /// Thrown when no terminal matches the input at some position.
    /// </summary>
    public class LexerException : Exception
    {
        public LexerException(string message, string lineContents) : base(message)
        {
            LineContents = lineContents;
        }

        public string LineContents { get; }
    }
}

namespace Piglet.Parser
{
    using Piglet.Lexer;

    /// <summary>
    /// Thrown for input that the grammar does not derive, and by reduce functions that reject
    /// what they are given.
    /// </summary>
    public class ParseException : Exception
    {
        public ParseException(string message) : base(message) { }
    }

    public interface IParser<T>
    {
        T Parse(string input);
    }

    public interface ISymbol<T>
    {
    }

    public interface ITerminal<T> : ISymbol<T>
    {
    }

    public interface IPrecedenceGroup
    {
    }

    public interface IProduction<T>
    {
        void SetReduceFunction(Func<T[], T> reduce);
        void SetPrecedence(IPrecedenceGroup group);
    }

    public interface INonTerminal<T> : ISymbol<T>
    {
        /// <summary>
        /// Adds a production; its parts are symbols of this configuration or strings, which stand
        /// for terminals matching that text.
        /// </summary>
        IProduction<T> AddProduction(params object[] parts);
    }

    public class LexerSettings
    {
        /// <summary>
        /// Whether the strings given as production parts are matched literally.
        /// </summary>
        public bool EscapeLiterals { get; set; }

        /// <summary>
        /// Patterns of text the lexer skips between tokens.
        /// </summary>
        public string[] Ignore { get; set; } = new string[0];
    }

    public interface IParserConfigurator<T>
    {
        LexerSettings LexerSettings { get; }
        ITerminal<T> CreateTerminal(string regex);
        ITerminal<T> CreateTerminal(string regex, Func<string, T> onParse);
        INonTerminal<T> CreateNonTerminal();
        IPrecedenceGroup LeftAssociative(params ITerminal<T>[] terminals);
        IPrecedenceGroup RightAssociative(params ITerminal<T>[] terminals);
        IPrecedenceGroup NonAssociative(params ITerminal<T>[] terminals);
        IParser<T> CreateParser();
    }

    public static class ParserFactory
    {
        public static IParserConfigurator<T> Configure<T>() => new Configurator<T>();
    }

    internal enum Associativity { Left, Right, None }

    internal sealed class PrecedenceGroup : IPrecedenceGroup
    {
        public int Level;
        public Associativity Associativity;
    }

    internal sealed class Terminal<T> : ITerminal<T>
    {
        public int Index;
        public Regex Regex;
        public Func<string, T> OnParse;
        public string Text;
        public bool IsLiteral;
        public PrecedenceGroup Precedence;
    }

    internal sealed class NonTerminal<T> : INonTerminal<T>
    {
        public Configurator<T> Owner;
        public int Index;
        public IProduction<T> AddProduction(params object[] parts) => Owner.AddProduction(this, parts);
    }

    internal sealed class Production<T> : IProduction<T>
    {
        public int Index;
        public NonTerminal<T> Head;
        public ISymbol<T>[] Body;
        public Func<T[], T> Reduce;
        public PrecedenceGroup Precedence;

        public void SetReduceFunction(Func<T[], T> reduce) => Reduce = reduce;
        public void SetPrecedence(IPrecedenceGroup group) => Precedence = (PrecedenceGroup)group;
    }

    internal sealed class Configurator<T> : IParserConfigurator<T>
    {
        internal readonly List<Terminal<T>> Terminals = new List<Terminal<T>>();
        internal readonly List<NonTerminal<T>> NonTerminals = new List<NonTerminal<T>>();
        internal readonly List<Production<T>> Productions = new List<Production<T>>();
        private int _level;

        public LexerSettings LexerSettings { get; } = new LexerSettings();

        public ITerminal<T> CreateTerminal(string regex) => CreateTerminal(regex, null);

        public ITerminal<T> CreateTerminal(string regex, Func<string, T> onParse)
        {
            var t = new Terminal<T> { Index = Terminals.Count, Text = regex, OnParse = onParse };
            Terminals.Add(t);
            return t;
        }

        public INonTerminal<T> CreateNonTerminal()
        {
            var nt = new NonTerminal<T> { Owner = this, Index = NonTerminals.Count };
            NonTerminals.Add(nt);
            return nt;
        }

        public IPrecedenceGroup LeftAssociative(params ITerminal<T>[] terminals) => Group(Associativity.Left, terminals);
        public IPrecedenceGroup RightAssociative(params ITerminal<T>[] terminals) => Group(Associativity.Right, terminals);
        public IPrecedenceGroup NonAssociative(params ITerminal<T>[] terminals) => Group(Associativity.None, terminals);

        /// <summary>
        /// Each group binds more strongly than the ones declared before it.
        /// </summary>
        private IPrecedenceGroup Group(Associativity associativity, ITerminal<T>[] terminals)
        {
            var group = new PrecedenceGroup { Level = ++_level, Associativity = associativity };
            foreach (Terminal<T> t in terminals) t.Precedence = group;
            return group;
        }

        internal IProduction<T> AddProduction(NonTerminal<T> head, object[] parts)
        {
            var body = parts.Select(p => p is string s ? Literal(s) : (ISymbol<T>)p).ToArray();
            var production = new Production<T> { Index = Productions.Count, Head = head, Body = body };
            Productions.Add(production);
            return production;
        }

        /// <summary>
        /// A string part of a production is one terminal, shared by all uses of that text.
        /// </summary>
        private Terminal<T> Literal(string text)
        {
            var literal = Terminals.FirstOrDefault(t => t.IsLiteral && t.Text == text);
            if (literal == null)
            {
                literal = (Terminal<T>)CreateTerminal(text);
                literal.IsLiteral = true;
            }
            return literal;
        }

        public IParser<T> CreateParser()
        {
            foreach (var t in Terminals)
            {
                var regex = t.IsLiteral && LexerSettings.EscapeLiterals ? Regex.Escape(t.Text) : t.Text;
                t.Regex = new Regex(@"\G(?:" + regex + ")", RegexOptions.Compiled);
            }
            return new SlrParser<T>(this);
        }
    }

    /// <summary>
    /// SLR(1) parser of the configured grammar; the first non-terminal created is the start
    /// symbol. Shift/reduce conflicts are resolved as in yacc: the production's precedence (that
    /// of its last terminal with one, or the one set on it) against the lookahead's, and by
    /// associativity on a tie; without precedence the shift wins.
    /// </summary>
    internal sealed class SlrParser<T> : IParser<T>
    {
        private readonly Configurator<T> _config;
        private readonly Regex[] _ignore;
        private readonly int _eof;
        private readonly List<Dictionary<int, int>> _actions = new List<Dictionary<int, int>>(); // >=0 shift to state, <0 reduce by ~production
        private readonly List<Dictionary<int, int>> _gotos = new List<Dictionary<int, int>>();
        private readonly Production<T> _accept;

        public SlrParser(Configurator<T> config)
        {
            _config = config;
            _ignore = (config.LexerSettings.Ignore ?? new string[0]).Select(p => new Regex(@"\G(?:" + p + ")")).ToArray();
            _eof = config.Terminals.Count;
            var start = config.NonTerminals[0];
            _accept = new Production<T> { Index = -1, Body = new ISymbol<T>[] { start } };
            BuildTables(start);
        }

        private IEnumerable<Production<T>> All => new[] { _accept }.Concat(_config.Productions);

        private static int Key(Production<T> p, int dot) => ((p.Index + 1) << 8) | dot;

        private Production<T> Prod(int key) => (key >> 8) == 0 ? _accept : _config.Productions[(key >> 8) - 1];

        private SortedSet<int> Closure(IEnumerable<int> kernel)
        {
            var items = new SortedSet<int>(kernel);
            var todo = new Stack<int>(items);
            while (todo.Count > 0)
            {
                int item = todo.Pop();
                var p = Prod(item);
                int dot = item & 0xFF;
                if (dot < p.Body.Length && p.Body[dot] is NonTerminal<T> nt)
                    foreach (var q in _config.Productions.Where(q => q.Head == nt))
                        if (items.Add(Key(q, 0))) todo.Push(Key(q, 0));
            }
            return items;
        }

        private void BuildTables(NonTerminal<T> start)
        {
            var (first, nullable) = FirstSets();
            var follow = FollowSets(start, first, nullable);

            var states = new List<SortedSet<int>> { Closure(new[] { Key(_accept, 0) }) };
            var index = new Dictionary<string, int> { [string.Join(",", states[0])] = 0 };
            for (int s = 0; s < states.Count; s++)
            {
                var actions = new Dictionary<int, int>();
                var gotos = new Dictionary<int, int>();
                var bySymbol = new Dictionary<ISymbol<T>, List<int>>();
                foreach (int item in states[s])
                {
                    var p = Prod(item);
                    int dot = item & 0xFF;
                    if (dot < p.Body.Length)
                    {
                        if (!bySymbol.TryGetValue(p.Body[dot], out var kernel)) bySymbol[p.Body[dot]] = kernel = new List<int>();
                        kernel.Add(item + 1);
                    }
                }
                foreach (var pair in bySymbol)
                {
                    var closure = Closure(pair.Value);
                    var name = string.Join(",", closure);
                    if (!index.TryGetValue(name, out int target))
                    {
                        index[name] = target = states.Count;
                        states.Add(closure);
                    }
                    if (pair.Key is Terminal<T> t) actions[t.Index] = target;
                    else gotos[((NonTerminal<T>)pair.Key).Index] = target;
                }
                foreach (int item in states[s])
                {
                    var p = Prod(item);
                    if ((item & 0xFF) != p.Body.Length) continue;
                    if (p == _accept) { actions[_eof] = int.MinValue; continue; }
                    // Reduce lookaheads here are the whole FOLLOW set of the head, as in SLR(1).
                    // That set can be wider than the LALR(1) lookaheads Piglet builds, so a
                    // grammar Piglet accepts may still meet conflicts here, which AddReduce
                    // settles.
                    foreach (int a in follow[p.Head.Index])
                        AddReduce(actions, a, p);
                }
                _actions.Add(actions);
                _gotos.Add(gotos);
            }
        }

        /// <summary>
        /// Conflicts that precedence leaves open are settled quietly here. A shift/reduce conflict
        /// with no precedence on either side keeps the shift, and a reduce/reduce conflict keeps
        /// the production declared first. Piglet instead throws a shift/reduce or reduce/reduce
        /// conflict exception when the parser is created.
        /// </summary>
        private void AddReduce(Dictionary<int, int> actions, int lookahead, Production<T> p)
        {
            if (!actions.TryGetValue(lookahead, out int existing)) { actions[lookahead] = ~p.Index; return; }
            if (existing < 0)
            {
                // reduce/reduce: the production declared first wins
                if (existing != int.MinValue && p.Index < ~existing) actions[lookahead] = ~p.Index;
                return;
            }
            var prodPrec = p.Precedence ?? p.Body.OfType<Terminal<T>>().LastOrDefault(t => t.Precedence != null)?.Precedence;
            var tokenPrec = lookahead < _eof ? _config.Terminals[lookahead].Precedence : null;
            if (prodPrec == null || tokenPrec == null) return; // shift
            if (prodPrec.Level > tokenPrec.Level
                || (prodPrec.Level == tokenPrec.Level && tokenPrec.Associativity == Associativity.Left))
                actions[lookahead] = ~p.Index;
            else if (prodPrec.Level == tokenPrec.Level && tokenPrec.Associativity == Associativity.None)
                actions.Remove(lookahead);
        }

        private (List<HashSet<int>> first, bool[] nullable) FirstSets()
        {
            int n = _config.NonTerminals.Count;
            var first = Enumerable.Range(0, n).Select(_ => new HashSet<int>()).ToList();
            var nullable = new bool[n];
            for (bool changed = true; changed;)
            {
                changed = false;
                foreach (var p in _config.Productions)
                {
                    int h = p.Head.Index;
                    bool allNullable = true;
                    foreach (var sym in p.Body)
                    {
                        if (sym is Terminal<T> t) { changed |= first[h].Add(t.Index); allNullable = false; break; }
                        var nt = (NonTerminal<T>)sym;
                        foreach (int a in first[nt.Index].ToList()) changed |= first[h].Add(a);
                        if (!nullable[nt.Index]) { allNullable = false; break; }
                    }
                    if (allNullable && !nullable[h]) nullable[h] = changed = true;
                }
            }
            return (first, nullable);
        }

        private List<HashSet<int>> FollowSets(NonTerminal<T> start, List<HashSet<int>> first, bool[] nullable)
        {
            var follow = _config.NonTerminals.Select(_ => new HashSet<int>()).ToList();
            follow[start.Index].Add(_eof);
            for (bool changed = true; changed;)
            {
                changed = false;
                foreach (var p in _config.Productions)
                    for (int i = 0; i < p.Body.Length; i++)
                    {
                        if (!(p.Body[i] is NonTerminal<T> b)) continue;
                        bool restNullable = true;
                        for (int j = i + 1; j < p.Body.Length && restNullable; j++)
                        {
                            if (p.Body[j] is Terminal<T> t) { changed |= follow[b.Index].Add(t.Index); restNullable = false; }
                            else
                            {
                                var c = (NonTerminal<T>)p.Body[j];
                                foreach (int a in first[c.Index]) changed |= follow[b.Index].Add(a);
                                restNullable = nullable[c.Index];
                            }
                        }
                        if (restNullable)
                            foreach (int a in follow[p.Head.Index].ToList()) changed |= follow[b.Index].Add(a);
                    }
            }
            return follow;
        }

        /// <summary>
        /// Splits the input into tokens: at each position the ignore patterns are skipped, then the
        /// longest non-empty match of a terminal is taken (the one declared first on a tie).
        /// </summary>
        private IEnumerable<(int terminal, T value, string text)> Tokens(string input)
        {
            int pos = 0;
            while (true)
            {
                for (bool skipped = true; skipped && pos < input.Length;)
                {
                    skipped = false;
                    foreach (var ig in _ignore)
                    {
                        var m = ig.Match(input, pos);
                        if (m.Success && m.Length > 0) { pos += m.Length; skipped = true; }
                    }
                }
                if (pos >= input.Length) { yield return (_eof, default(T), string.Empty); yield break; }
                Terminal<T> best = null;
                int bestLength = 0;
                foreach (var t in _config.Terminals)
                {
                    var m = t.Regex.Match(input, pos);
                    // Each terminal's match is the one the .NET regex finds first, not its
                    // longest. A terminal a|ab matches only one character of the input ab here,
                    // where Piglet's automaton-based lexer matches both.
                    if (m.Success && m.Length > bestLength) { best = t; bestLength = m.Length; }
                }
                if (best == null)
                    throw new LexerException("Unexpected character '" + input[pos] + "' at position " + pos + ".", input);
                string text = input.Substring(pos, bestLength);
                pos += bestLength;
                T value = best.OnParse != null ? best.OnParse(text) : (T)(object)text;
                yield return (best.Index, value, text);
            }
        }

        public T Parse(string input)
        {
            var states = new Stack<int>();
            var values = new Stack<T>();
            states.Push(0);
            using (var tokens = Tokens(input ?? string.Empty).GetEnumerator())
            {
                tokens.MoveNext();
                while (true)
                {
                    var token = tokens.Current;
                    if (!_actions[states.Peek()].TryGetValue(token.terminal, out int action))
                        throw new ParseException(token.terminal == _eof
                            ? "Unexpected end of input."
                            : "Unexpected '" + token.text + "'.");
                    if (action == int.MinValue) return values.Count > 0 ? values.Peek() : default(T);
                    if (action >= 0)
                    {
                        states.Push(action);
                        values.Push(token.value);
                        tokens.MoveNext();
                        continue;
                    }
                    var p = _config.Productions[~action];
                    var args = new T[p.Body.Length];
                    for (int i = args.Length - 1; i >= 0; i--) { args[i] = values.Pop(); states.Pop(); }
                    values.Push(p.Reduce != null ? p.Reduce(args) : (args.Length > 0 ? args[0] : default(T)));
                    states.Push(_gotos[states.Peek()][p.Head.Index]);
                }
            }
        }
    }
}
