// Replacement for the SemGuS libraries (Semgus.Syntax), which no registry serves:
// the parsed problem, as SemgusParser builds it and the interpreter reads it.
using System.Collections.Generic;
using System.Linq;

namespace Semgus.Syntax
{
    // An atom (symbol, keyword, number or string) or, when Items is set, a list.
    public class SExpr
    {
        public string Atom;
        public List<SExpr> Items;
        public int Line;

        public bool IsList => Items != null;

        public override string ToString()
        {
            return IsList ? "(" + string.Join(" ", Items) + ")" : Atom;
        }
    }

    public class Production
    {
        public string Constructor;
        public List<string> ChildNonterminals = new List<string>();
        public List<string> ChildVariables = new List<string>();
        // Each chc is a formula; several chcs of one production are alternatives.
        public List<SExpr> Chcs = new List<SExpr>();
    }

    public class Nonterminal
    {
        public string Name;
        public string TermType;
        public string Relation;
        // The relation's sorts, and the block head's variables, the term first.
        public List<string> Sorts = new List<string>();
        public List<string> Arguments = new List<string>();
        public List<bool> IsOutput = new List<bool>();
        public List<Production> Productions = new List<Production>();
    }

    public class SemgusProblem
    {
        public string SynthName;
        public string SynthTermType;
        // Declared variables and their sorts.
        public Dictionary<string, string> Variables = new Dictionary<string, string>();
        public List<Nonterminal> Nonterminals = new List<Nonterminal>();
        public List<SExpr> Constraints = new List<SExpr>();

        // The nonterminal of the synth-term's term type.
        public Nonterminal Start => Nonterminals.FirstOrDefault(nt => nt.TermType == SynthTermType);
    }
}
