// Replacement for the SemGuS libraries (Semgus.Parser), which no registry serves:
// reads the S-expression format of the SemGuS problems into a SemgusProblem.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Semgus.Syntax;

namespace Semgus.Parser
{
    public class SemgusParser
    {
        private class ParseException : Exception
        {
            public int Line;

            public ParseException(int line, string message) : base(message)
            {
                Line = line;
            }
        }

        private readonly string _sourceName;
        private readonly Func<string> _read;
        private SemgusProblem _problem;
        private HashSet<string> _termTypes;
        private Dictionary<string, Nonterminal> _relations;

        public SemgusParser(string filePath)
        {
            _sourceName = filePath;
            _read = () => File.ReadAllText(filePath);
        }

        public SemgusParser(Stream stream, string sourceName)
        {
            _sourceName = sourceName;
            _read = () => new StreamReader(stream).ReadToEnd();
        }

        public bool TryParse(out SemgusProblem problem, TextWriter errors)
        {
            problem = _problem = new SemgusProblem();
            _termTypes = new HashSet<string>();
            _relations = new Dictionary<string, Nonterminal>();
            try
            {
                foreach (var command in Read(_read()))
                {
                    Command(command);
                }
                return true;
            }
            catch (ParseException ex)
            {
                errors.WriteLine($"{_sourceName}:{ex.Line}: {ex.Message}");
            }
            catch (IOException ex)
            {
                errors.WriteLine($"{_sourceName}: {ex.Message}");
            }
            problem = null;
            return false;
        }

        private static List<SExpr> Read(string text)
        {
            var top = new List<SExpr>();
            var open = new Stack<SExpr>();
            var line = 1;
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (c == ';')
                {
                    while (i < text.Length && text[i] != '\n')
                    {
                        i++;
                    }
                    continue;
                }
                if (char.IsWhiteSpace(c))
                {
                    line += c == '\n' ? 1 : 0;
                    i++;
                    continue;
                }
                SExpr expr;
                if (c == '(')
                {
                    open.Push(new SExpr { Items = new List<SExpr>(), Line = line });
                    i++;
                    continue;
                }
                else if (c == ')')
                {
                    if (open.Count == 0)
                    {
                        throw new ParseException(line, "unbalanced parentheses: ')' closes nothing");
                    }
                    expr = open.Pop();
                    i++;
                }
                else
                {
                    var start = i;
                    if (c == '"')
                    {
                        i = text.IndexOf('"', i + 1) + 1;
                        if (i == 0)
                        {
                            throw new ParseException(line, "unterminated string");
                        }
                    }
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && "();\"".IndexOf(text[i]) < 0)
                    {
                        i++;
                    }
                    expr = new SExpr { Atom = text.Substring(start, i - start), Line = line };
                    line += expr.Atom.Count(ch => ch == '\n');
                }
                (open.Count == 0 ? top : open.Peek().Items).Add(expr);
            }
            if (open.Count > 0)
            {
                throw new ParseException(open.Peek().Line, "unbalanced parentheses: '(' is never closed");
            }
            return top;
        }

        private static ParseException Fault(SExpr at, string message)
        {
            return new ParseException(at.Line, message);
        }

        private static SExpr Item(SExpr list, int index)
        {
            if (!list.IsList || index >= list.Items.Count)
            {
                throw Fault(list, $"malformed {list}");
            }
            return list.Items[index];
        }

        private static string Symbol(SExpr expr)
        {
            if (expr.IsList)
            {
                throw Fault(expr, $"expected a symbol, found {expr}");
            }
            return expr.Atom;
        }

        private static IEnumerable<SExpr> OneOrList(SExpr expr)
        {
            return expr.IsList ? expr.Items : new List<SExpr> { expr };
        }

        private void Command(SExpr command)
        {
            var name = Symbol(Item(command, 0));
            switch (name)
            {
                case "metadata":
                    break;
                case "declare-term-type":
                    foreach (var type in OneOrList(Item(command, 1)))
                    {
                        _termTypes.Add(Symbol(type));
                    }
                    break;
                case "synth-term":
                    _problem.SynthName = Symbol(Item(command, 1));
                    _problem.SynthTermType = TermType(Item(command, 2));
                    foreach (var item in OneOrList(Item(command, 3)))
                    {
                        SynthItem(item);
                    }
                    break;
                case "constraint":
                    var constraint = Item(command, 1);
                    Relation(constraint);
                    Formula(constraint, v => v == _problem.SynthName);
                    _problem.Constraints.Add(constraint);
                    break;
                default:
                    throw Fault(command, $"unknown command '{name}'");
            }
        }

        private string TermType(SExpr expr)
        {
            var type = Symbol(expr);
            if (!_termTypes.Contains(type))
            {
                throw Fault(expr, $"undeclared term type '{type}'");
            }
            return type;
        }

        private string Sort(SExpr expr)
        {
            var sort = Symbol(expr);
            if (sort != "Int" && sort != "Bool" && !_termTypes.Contains(sort))
            {
                throw Fault(expr, $"undeclared sort '{sort}'");
            }
            return sort;
        }

        private string Variable(SExpr expr)
        {
            var name = Symbol(expr);
            if (!_problem.Variables.ContainsKey(name))
            {
                throw Fault(expr, $"undeclared variable '{name}'");
            }
            return name;
        }

        private Nonterminal NonterminalOf(SExpr expr)
        {
            var name = Symbol(expr);
            return _problem.Nonterminals.FirstOrDefault(n => n.Name == name) ?? throw Fault(expr, $"undeclared nonterminal '{name}'");
        }

        private void SynthItem(SExpr item)
        {
            if (Item(item, 0).IsList)
            {
                Block(item);
                return;
            }
            var name = Symbol(Item(item, 0));
            if (name == "declare-var")
            {
                var sort = Sort(Item(item, 2));
                foreach (var v in OneOrList(Item(item, 1)))
                {
                    _problem.Variables[Symbol(v)] = sort;
                }
            }
            else if (name == "declare-nt")
            {
                var signature = Item(item, 3);
                var nonterminal = new Nonterminal
                {
                    Name = Symbol(Item(item, 1)),
                    TermType = TermType(Item(item, 2)),
                    Relation = Symbol(Item(signature, 0)),
                    Sorts = OneOrList(Item(signature, 1)).Select(Sort).ToList()
                };
                _problem.Nonterminals.Add(nonterminal);
                _relations[nonterminal.Relation] = nonterminal;
            }
            else
            {
                throw Fault(item, $"unknown command '{name}'");
            }
        }

        // ((N t) (Rel t a1 ... (! o :out) ...) production ...)
        private void Block(SExpr block)
        {
            var nonterminal = NonterminalOf(Item(Item(block, 0), 0));
            Variable(Item(Item(block, 0), 1));
            var head = Item(block, 1);
            if (Relation(head) != nonterminal)
            {
                throw Fault(head, $"'{head.Items[0]}' is not the relation of {nonterminal.Name}");
            }
            foreach (var argument in head.Items.Skip(1))
            {
                var isOutput = argument.IsList && Item(argument, 0).Atom == "!" && argument.Items.Any(a => a.Atom == ":out");
                nonterminal.Arguments.Add(Variable(isOutput ? Item(argument, 1) : argument));
                nonterminal.IsOutput.Add(isOutput);
            }
            foreach (var item in block.Items.Skip(2))
            {
                var production = new Production();
                var rhs = Item(item, 0);
                production.Constructor = Symbol(rhs.IsList ? Item(rhs, 0) : rhs);
                foreach (var child in rhs.IsList ? rhs.Items.Skip(1) : new List<SExpr>())
                {
                    production.ChildNonterminals.Add(NonterminalOf(Item(child, 0)).Name);
                    production.ChildVariables.Add(Variable(Item(child, 1)));
                }
                foreach (var chc in item.Items.Skip(1))
                {
                    Formula(chc, _problem.Variables.ContainsKey);
                    production.Chcs.Add(chc);
                }
                nonterminal.Productions.Add(production);
            }
        }

        private Nonterminal Relation(SExpr application)
        {
            var name = Symbol(Item(application, 0));
            if (!_relations.TryGetValue(name, out var nonterminal))
            {
                throw Fault(application, $"undeclared relation '{name}'");
            }
            if (application.Items.Count - 1 != nonterminal.Sorts.Count)
            {
                throw Fault(application, $"relation '{name}' takes {nonterminal.Sorts.Count} arguments, not {application.Items.Count - 1}");
            }
            return nonterminal;
        }

        // Checks variables and relation applications; function symbols are left to the theory.
        private void Formula(SExpr expr, Func<string, bool> isVariable)
        {
            if (!expr.IsList)
            {
                if (!long.TryParse(expr.Atom, out _) && expr.Atom != "true" && expr.Atom != "false" && !expr.Atom.StartsWith("\"") && !isVariable(expr.Atom))
                {
                    throw Fault(expr, $"undeclared variable '{expr.Atom}'");
                }
                return;
            }
            if (_relations.ContainsKey(Symbol(Item(expr, 0))))
            {
                Relation(expr);
            }
            foreach (var argument in expr.Items.Skip(1))
            {
                Formula(argument, isVariable);
            }
        }
    }
}
