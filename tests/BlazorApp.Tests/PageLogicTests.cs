/*
 * These tests drive PageLogic against a fresh Index page, which holds the editor text in semtext
 * and the result in outText. Presets are loaded into semtext and then either parsed through
 * ParseUtil or run with PageLogic.Run, whose task is awaited before outText is checked. Parser
 * error cases are built from the shared Declarations and Block fragments. One test builds a term
 * by hand and evaluates it with TermInterpreter.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BlazorApp.Logic;
using Semgus.Interpreter;
using Index = BlazorApp.Pages.Index;
using Xunit;

namespace BlazorApp.Tests
{
    public class PageLogicTests
    {
        /// <summary>
        /// Leaves the synth-term and its outer list open, so each case appends its own body and the
        /// closing parentheses.
        /// </summary>
        private const string Declarations = "(declare-term-type E.Term)(synth-term f E.Term ((declare-var et E.Term)(declare-var (x r) Int)(declare-nt E E.Term (E.Sem (E.Term Int Int)))";
        /// <summary>
        /// Opens the nonterminal list and E's block with a $x production, still unclosed, so cases
        /// can add productions before closing everything.
        /// </summary>
        private const string Block = Declarations + "((E et) (E.Sem et x (! r :out)) ($x (= r x)) ";

        [Fact]
        public void LoadedPresetParses()
        {
            var page = new Index();
            new PageLogic(page).LoadPreset_RegexLog();
            var problem = ParseUtil.ParseText(page.semtext);
            // The order matters: index 1 is R, which the next line relies on.
            Assert.Equal(new[] { "Start", "R" }, problem.Nonterminals.Select(n => n.Name));
            var star = problem.Nonterminals[1].Productions.Single(p => p.Constructor == "$star");
            // $star has exactly one child variable, and three CHCs are expected for it.
            Assert.Equal(new[] { "r.t1" }, star.ChildVariables);
            Assert.Equal(3, star.Chcs.Count);
        }

        [Fact]
        public void ParseFileReadsTheFile()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, Presets.MAX_EXP);
            Assert.Equal("max2", ParseUtil.ParseFile(path).SynthName);
            File.Delete(path);
        }

        [Fact]
        public void ClearEmptiesTheEditor()
        {
            var page = new Index();
            var logic = new PageLogic(page);
            logic.LoadPreset_MaxExp();
            logic.Clear();
            Assert.Equal("", page.semtext);
        }

        [Theory]
        [InlineData("(declare-term-type E.Term", "text:1: unbalanced parentheses")]
        [InlineData("(declare-fun f () Int)", "unknown command 'declare-fun'")]
        [InlineData("(synth-term f E.Term ())", "undeclared term type 'E.Term'")]
        [InlineData(Declarations + "(declare-var y Real)))", "undeclared sort 'Real'")]
        [InlineData(Declarations + "((F et) (E.Sem et x (! r :out)) ($x (= r x)))))", "undeclared nonterminal 'F'")]
        [InlineData(Block + "($y (= r y)))))", "undeclared variable 'y'")]
        [InlineData(Block + ")))(constraint (F.Sem f 1 1))", "undeclared relation 'F.Sem'")]
        [InlineData(Block + ")))(constraint (E.Sem f 1))", "relation 'E.Sem' takes 3 arguments, not 2")]
        public void ParserFaultsThrowWithTheirMessage(string text, string message)
        {
            // Assert.Throws matches the exact type Exception, so a derived exception type would
            // fail the test even if its message matched.
            Assert.Contains(message, Assert.Throws<Exception>(() => ParseUtil.ParseText(text)).Message);
        }

        [Fact]
        public async Task RunSynthesizesEachPreset()
        {
            var page = new Index();
            var logic = new PageLogic(page);
            logic.LoadPreset_MaxExp();
            await logic.Run();
            // The character classes let $x and $y appear in any order, since either arrangement of
            // the ite is a valid maximum.
            Assert.Matches(@"^\[.*\] Success: \(\$ite \(\$lt \$[xy] \$[xy]\) \$[xy] \$[xy]\)$", page.outText);
            logic.LoadPreset_RegexLin();
            await logic.Run();
            Assert.Matches(@"^\[.*\] Success: \(\$eval .*\$star", page.outText);
            logic.LoadPreset_RegexLog();
            await logic.Run();
            Assert.Matches(@"^\[.*\] Success: \(\$eval .*\$star", page.outText);
        }

        [Fact]
        public void MaxPresetsNotNegates()
        {
            var page = new Index();
            new PageLogic(page).LoadPreset_MaxExp();
            // The same check runs on the text the page loaded and on the constant, so both must
            // yield the same grammar.
            foreach (var text in new[] { page.semtext, Presets.MAX_EXP })
            {
                var grammar = InterpretationGrammar.FromAst(ParseUtil.ParseText(text), BasicLibrary.Instance);
                var b = grammar.Nonterminals[1].Productions;
                // Builds the term ($not $true) by hand from Nonterminals[1]'s productions, with no
                // parsing of a term string.
                var term = new Term { Production = b.Single(p => p.Constructor == "$not"), Children = new[] { new Term { Production = b.Single(p => p.Constructor == "$true"), Children = new Term[0] } } };
                // Evaluated with inputs 1 and 2, a single result of 0 is expected.
                Assert.Equal(new[] { 0L }, new TermInterpreter(grammar, 10).Evaluate(term, new long[] { 1, 2 }));
            }
        }

        [Fact]
        public async Task NewRunStopsTheRunBefore()
        {
            var page = new Index();
            var logic = new PageLogic(page);
            logic.LoadPreset_RegexLin();
            // The first run is deliberately not awaited, and the delay lets it get under way
            // before the second run starts.
            var first = logic.Run();
            await Task.Delay(200);
            logic.LoadPreset_MaxExp();
            await logic.Run();
            // Awaiting the first task afterwards checks that it still completes, and that outText
            // keeps the later MaxExp result rather than the regex one.
            await first;
            Assert.Contains("Success: ($ite", page.outText);
        }

        [Theory]
        [InlineData("", "ERR System.Exception: the problem has no synth-term")]
        [InlineData(Presets.MAX_EXP + "(constraint (B.Sem max2 1 2 true))", "ERR System.Exception: constraint (B.Sem max2 1 2 true) is not an example")]
        [InlineData(Block + "($abs (and (< x 0) (= r (- x))) (= r x)))))(constraint (E.Sem f -3 3))(constraint (E.Sem f 2 2))", "Success: $abs")]
        [InlineData(Block + "($loop (E.Sem et x r)))))(constraint (E.Sem f 1 2))", "Failure: SearchExhausted")]
        public async Task RunEndsAsTheTextAllows(string text, string expected)
        {
            // The cases cover empty text, a constraint that is not an example, a solvable $abs
            // problem, and a $loop production that only refers to itself, which is expected to
            // exhaust the search.
            var page = new Index { semtext = text };
            await new PageLogic(page).Run();
            Assert.Contains(expected, page.outText);
        }
    }
}
