// Replacement for the SemGuS libraries (Semgus.Solvers, Semgus.Solvers.Enumerative), which no registry serves:
// the examples taken from a problem's constraints, and the bottom-up enumerative solver.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Semgus.Interpreter;
using Semgus.Syntax;

namespace Semgus.Solvers
{
    public enum SynthesisStopCode
    {
        Success,
        Timeout,
        SearchExhausted
    }

    public class SynthesisResult
    {
        public SynthesisStopCode StopCode;
        public Term Program;
    }

    public class InductiveConstraintAnalyzer
    {
        private readonly Theory _theory;

        public InductiveConstraintAnalyzer(Theory theory)
        {
            _theory = theory;
        }

        // Each constraint (Rel name literal ...) on the start relation becomes an example: its inputs and expected outputs.
        public List<(long[] Inputs, long[] Outputs)> Analyze(SemgusProblem problem)
        {
            var start = problem.Start;
            var examples = new List<(long[] Inputs, long[] Outputs)>();
            foreach (var constraint in problem.Constraints)
            {
                if (start == null || constraint.Items[0].Atom != start.Relation || constraint.Items[1].Atom != problem.SynthName)
                {
                    throw new Exception($"constraint {constraint} is not an example of {start?.Relation} on {problem.SynthName}");
                }
                var values = constraint.Items.Skip(2).Select(l => Expr.Compile(l, new Dictionary<string, int>(), _theory).Eval(new Frame(0))).ToArray();
                examples.Add((values.Where((v, i) => !start.IsOutput[i + 1]).ToArray(), values.Where((v, i) => start.IsOutput[i + 1]).ToArray()));
            }
            return examples;
        }
    }
}

namespace Semgus.Solvers.Enumerative
{
    public enum TermCostFunction
    {
        // A term costs its number of nodes.
        Expression
    }

    public enum ReductionMethod
    {
        // Terms whose evaluation on an example errs are dropped.
        Errors
    }

    public class ConfigParameters
    {
        public TermCostFunction CostFunction { get; set; }
        public TimeSpan Timeout { get; set; }
        public int InterpreterMaxDepth { get; set; }
        public List<ReductionMethod> Reductions { get; set; } = new List<ReductionMethod>();
    }

    public class BottomUpSolver
    {
        private readonly ConfigParameters _config;

        public BottomUpSolver(ConfigParameters config)
        {
            _config = config;
        }

        // Builds the terms of every nonterminal in order of rising cost, and returns the first of the start nonterminal that meets every example.
        public SynthesisResult Run(InterpretationGrammar grammar, List<(long[] Inputs, long[] Outputs)> examples, CancellationToken token)
        {
            var clock = Stopwatch.StartNew();
            var interpreter = new TermInterpreter(grammar, _config.InterpreterMaxDepth);
            var bank = grammar.Nonterminals.ToDictionary(nt => nt, nt => new List<List<Term>> { new List<Term>() });
            var maxArity = grammar.Nonterminals.SelectMany(nt => nt.Productions).Max(p => (int?)p.Children.Length) ?? 0;
            var maxCost = 0;
            for (var cost = 1; cost <= maxArity * maxCost + 1; cost++)
            {
                foreach (var nt in grammar.Nonterminals)
                {
                    var level = new List<Term>();
                    bank[nt].Add(level);
                    var reduce = _config.Reductions.Contains(ReductionMethod.Errors) && nt.InputSorts.SequenceEqual(grammar.Start.InputSorts);
                    foreach (var term in nt.Productions.SelectMany(p => Combine(p.Children, 0, cost - 1, bank).Select(c => new Term { Production = p, Children = c })))
                    {
                        token.ThrowIfCancellationRequested();
                        if (clock.Elapsed > _config.Timeout)
                        {
                            return new SynthesisResult { StopCode = SynthesisStopCode.Timeout };
                        }
                        if (nt == grammar.Start || reduce)
                        {
                            var meets = true;
                            var errs = false;
                            foreach (var (inputs, outputs) in examples)
                            {
                                try
                                {
                                    meets &= interpreter.Evaluate(term, inputs).SequenceEqual(outputs);
                                }
                                catch (EvaluationException)
                                {
                                    meets = false;
                                    errs = true;
                                }
                            }
                            if (nt == grammar.Start && meets)
                            {
                                return new SynthesisResult { StopCode = SynthesisStopCode.Success, Program = term };
                            }
                            if (errs && reduce)
                            {
                                continue;
                            }
                        }
                        level.Add(term);
                        maxCost = cost;
                    }
                }
            }
            return new SynthesisResult { StopCode = SynthesisStopCode.SearchExhausted };
        }

        // Every choice of built children, one term for each, whose costs add up to cost.
        private static IEnumerable<Term[]> Combine(GrammarNonterminal[] children, int index, int cost, Dictionary<GrammarNonterminal, List<List<Term>>> bank)
        {
            if (index == children.Length)
            {
                if (cost == 0)
                {
                    yield return new Term[children.Length];
                }
                yield break;
            }
            for (var c = 1; c <= cost - (children.Length - index - 1); c++)
            {
                foreach (var child in bank[children[index]][c])
                {
                    foreach (var rest in Combine(children, index + 1, cost - c, bank))
                    {
                        rest[index] = child;
                        yield return rest;
                    }
                }
            }
        }
    }
}
