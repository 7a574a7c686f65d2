// Replacement for the SemGuS libraries (Semgus.Interpreter), which no registry serves:
// the theory of function symbols, the grammar built from a problem, and the interpreter of its terms.
using System;
using System.Collections.Generic;
using System.Linq;
using Semgus.Syntax;

namespace Semgus.Interpreter
{
    public class EvaluationException : Exception
    {
        public EvaluationException(string message) : base(message)
        {
        }
    }

    // Function symbols over Int and Bool values, Bool being 1 or 0.
    public class Theory
    {
        private readonly Dictionary<string, (int Min, int Max, Func<long[], long> Apply)> _functions = new Dictionary<string, (int, int, Func<long[], long>)>();

        public void Add(string name, int min, int max, Func<long[], long> apply)
        {
            _functions[name] = (min, max, apply);
        }

        public Func<long[], long> Resolve(string name, int arity)
        {
            if (!_functions.TryGetValue(name, out var function))
            {
                throw new Exception($"unknown function symbol '{name}'");
            }
            if (arity < function.Min || arity > function.Max)
            {
                throw new Exception($"'{name}' applied to {arity} arguments");
            }
            return function.Apply;
        }
    }

    public static class BasicLibrary
    {
        public static readonly Theory Instance = Create();

        private static long Bool(bool b)
        {
            return b ? 1 : 0;
        }

        private static long Mod(long a, long b)
        {
            if (b == 0)
            {
                throw new EvaluationException("division by zero");
            }
            var r = a % b;
            return r < 0 ? r + Math.Abs(b) : r;
        }

        private static Theory Create()
        {
            var theory = new Theory();
            var any = int.MaxValue;
            theory.Add("+", 1, any, a => a.Sum());
            theory.Add("-", 1, any, a => a.Length == 1 ? -a[0] : a[0] - a.Skip(1).Sum());
            theory.Add("*", 1, any, a => a.Aggregate(1L, (x, y) => x * y));
            theory.Add("div", 2, 2, a => (a[0] - Mod(a[0], a[1])) / a[1]);
            theory.Add("mod", 2, 2, a => Mod(a[0], a[1]));
            theory.Add("<", 2, 2, a => Bool(a[0] < a[1]));
            theory.Add("<=", 2, 2, a => Bool(a[0] <= a[1]));
            theory.Add(">", 2, 2, a => Bool(a[0] > a[1]));
            theory.Add(">=", 2, 2, a => Bool(a[0] >= a[1]));
            theory.Add("=", 2, 2, a => Bool(a[0] == a[1]));
            theory.Add("and", 1, any, a => Bool(Array.IndexOf(a, 0L) < 0));
            theory.Add("or", 1, any, a => Bool(Array.Exists(a, x => x != 0)));
            theory.Add("not", 1, 1, a => Bool(a[0] == 0));
            // An annotation without attributes is its term.
            theory.Add("!", 1, 1, a => a[0]);
            theory.Add("ite", 3, 3, a => a[0] != 0 ? a[1] : a[2]);
            return theory;
        }
    }

    public class Frame
    {
        public long[] Values;
        public bool[] Bound;

        public Frame(int slots)
        {
            Values = new long[slots];
            Bound = new bool[slots];
        }

        public void Bind(int slot, long value)
        {
            Values[slot] = value;
            Bound[slot] = true;
        }
    }

    // A literal, a variable (Slot >= 0) or a function application.
    public class Expr
    {
        public long Value;
        public int Slot = -1;
        public string Name;
        public Func<long[], long> Function;
        public Expr[] Arguments;

        public long Eval(Frame frame)
        {
            if (Function != null)
            {
                return Function(Array.ConvertAll(Arguments, a => a.Eval(frame)));
            }
            if (IsUnbound(frame))
            {
                throw new EvaluationException($"variable '{Name}' is read before it is bound");
            }
            return Slot >= 0 ? frame.Values[Slot] : Value;
        }

        public bool IsUnbound(Frame frame)
        {
            return Slot >= 0 && !frame.Bound[Slot];
        }

        // Binds an unbound variable to the value, else compares with it.
        public bool Unify(long value, Frame frame)
        {
            if (IsUnbound(frame))
            {
                frame.Bind(Slot, value);
                return true;
            }
            return Eval(frame) == value;
        }

        public static Expr Compile(SExpr expr, Dictionary<string, int> slots, Theory theory)
        {
            if (expr.IsList)
            {
                return new Expr
                {
                    Function = theory.Resolve(expr.Items[0].Atom, expr.Items.Count - 1),
                    Arguments = expr.Items.Skip(1).Select(e => Compile(e, slots, theory)).ToArray()
                };
            }
            if (slots.TryGetValue(expr.Atom, out var slot))
            {
                return new Expr { Slot = slot, Name = expr.Atom };
            }
            if (expr.Atom == "true" || expr.Atom == "false")
            {
                return new Expr { Value = expr.Atom == "true" ? 1 : 0 };
            }
            return new Expr { Value = long.TryParse(expr.Atom, out var value) ? value : throw new Exception($"'{expr.Atom}' is not a value") };
        }
    }

    // One conjunct of a chc: a relation application (Relation set), an equation (Right set) or a guard.
    public class Atom
    {
        public GrammarNonterminal Relation;
        public int Child;
        public Expr[] Arguments;
        public Expr Left;
        public Expr Right;
    }

    public class GrammarProduction
    {
        public string Constructor;
        public GrammarNonterminal Nonterminal;
        public GrammarNonterminal[] Children;
        public List<Atom[]> Chcs = new List<Atom[]>();
    }

    public class GrammarNonterminal
    {
        public string Name;
        public List<GrammarProduction> Productions = new List<GrammarProduction>();
        // Positions of the head's arguments after the term, and the variables' slots there.
        public List<int> Inputs = new List<int>();
        public List<int> Outputs = new List<int>();
        public List<int> InputSlots = new List<int>();
        public List<int> OutputSlots = new List<int>();
        public List<string> InputSorts = new List<string>();
    }

    public class InterpretationGrammar
    {
        public List<GrammarNonterminal> Nonterminals = new List<GrammarNonterminal>();
        public GrammarNonterminal Start;
        public int Slots;

        public static InterpretationGrammar FromAst(SemgusProblem problem, Theory theory)
        {
            var grammar = new InterpretationGrammar { Slots = problem.Variables.Count };
            var slots = problem.Variables.Keys.Select((v, i) => (v, i)).ToDictionary(p => p.v, p => p.i);
            var byName = new Dictionary<string, GrammarNonterminal>();
            foreach (var nt in problem.Nonterminals)
            {
                var info = new GrammarNonterminal { Name = nt.Name };
                for (var i = 1; i < nt.Arguments.Count; i++)
                {
                    (nt.IsOutput[i] ? info.Outputs : info.Inputs).Add(i - 1);
                    (nt.IsOutput[i] ? info.OutputSlots : info.InputSlots).Add(slots[nt.Arguments[i]]);
                    if (!nt.IsOutput[i])
                    {
                        info.InputSorts.Add(nt.Sorts[i]);
                    }
                }
                byName[nt.Name] = info;
                grammar.Nonterminals.Add(info);
            }
            var byRelation = problem.Nonterminals.ToDictionary(nt => nt.Relation, nt => byName[nt.Name]);
            foreach (var nt in problem.Nonterminals)
            {
                foreach (var p in nt.Productions)
                {
                    var production = new GrammarProduction
                    {
                        Constructor = p.Constructor,
                        Nonterminal = byName[nt.Name],
                        Children = p.ChildNonterminals.Select(c => byName[c]).ToArray()
                    };
                    foreach (var chc in p.Chcs)
                    {
                        production.Chcs.Add(Conjuncts(chc).Select(a => CompileAtom(a, nt.Arguments[0], p, byRelation, slots, theory)).ToArray());
                    }
                    byName[nt.Name].Productions.Add(production);
                }
            }
            grammar.Start = problem.Start != null ? byName[problem.Start.Name] : throw new Exception(problem.SynthName == null ? "the problem has no synth-term" : $"no nonterminal of term type {problem.SynthTermType}");
            return grammar;
        }

        private static IEnumerable<SExpr> Conjuncts(SExpr chc)
        {
            return chc.IsList && chc.Items[0].Atom == "and" ? chc.Items.Skip(1).SelectMany(Conjuncts) : new[] { chc };
        }

        private static Atom CompileAtom(SExpr atom, string termVariable, Production p, Dictionary<string, GrammarNonterminal> relations, Dictionary<string, int> slots, Theory theory)
        {
            if (atom.IsList && relations.TryGetValue(atom.Items[0].Atom, out var relation))
            {
                var term = atom.Items[1].Atom;
                var child = term == termVariable ? -1 : p.ChildVariables.IndexOf(term);
                if (child < 0 && term != termVariable)
                {
                    throw new Exception($"'{term}' in {atom} is not a child term of {p.Constructor}");
                }
                return new Atom
                {
                    Relation = relation,
                    Child = child,
                    Arguments = atom.Items.Skip(2).Select(e => Expr.Compile(e, slots, theory)).ToArray()
                };
            }
            if (atom.IsList && atom.Items[0].Atom == "=" && atom.Items.Count == 3)
            {
                return new Atom { Left = Expr.Compile(atom.Items[1], slots, theory), Right = Expr.Compile(atom.Items[2], slots, theory) };
            }
            return new Atom { Left = Expr.Compile(atom, slots, theory) };
        }
    }

    public class Term
    {
        public GrammarProduction Production;
        public Term[] Children;

        public override string ToString()
        {
            return Children.Length == 0 ? Production.Constructor : $"({Production.Constructor} {string.Join(" ", (object[])Children)})";
        }
    }

    public class TermInterpreter
    {
        private readonly int _maxDepth;
        private readonly int _slots;

        public TermInterpreter(InterpretationGrammar grammar, int maxDepth)
        {
            _slots = grammar.Slots;
            _maxDepth = maxDepth;
        }

        // Evaluates the term on its input values to its output values.
        public long[] Evaluate(Term term, long[] inputs, int depth = 0)
        {
            if (depth > _maxDepth)
            {
                throw new EvaluationException($"{term} nests deeper than {_maxDepth}");
            }
            var nonterminal = term.Production.Nonterminal;
            foreach (var chc in term.Production.Chcs)
            {
                var frame = new Frame(_slots);
                for (var i = 0; i < inputs.Length; i++)
                {
                    frame.Bind(nonterminal.InputSlots[i], inputs[i]);
                }
                if (chc.All(atom => Holds(atom, term, frame, depth)))
                {
                    if (nonterminal.OutputSlots.Any(s => !frame.Bound[s]))
                    {
                        throw new EvaluationException($"{term.Production.Constructor} leaves an output unbound");
                    }
                    return nonterminal.OutputSlots.Select(s => frame.Values[s]).ToArray();
                }
            }
            throw new EvaluationException($"no chc of {term.Production.Constructor} applies");
        }

        private bool Holds(Atom atom, Term term, Frame frame, int depth)
        {
            if (atom.Relation != null)
            {
                var inputs = atom.Relation.Inputs.Select(i => atom.Arguments[i].Eval(frame)).ToArray();
                var outputs = Evaluate(atom.Child < 0 ? term : term.Children[atom.Child], inputs, depth + 1);
                return atom.Relation.Outputs.Select((o, k) => atom.Arguments[o].Unify(outputs[k], frame)).All(b => b);
            }
            if (atom.Right == null)
            {
                return atom.Left.Eval(frame) != 0;
            }
            if (atom.Left.IsUnbound(frame))
            {
                return atom.Left.Unify(atom.Right.Eval(frame), frame);
            }
            return atom.Right.Unify(atom.Left.Eval(frame), frame);
        }
    }
}
