/*
 * Holds ready-made program-synthesis problems as C# string constants, each written in an
 * SMT-LIB2-like S-expression syntax with a term grammar, semantic relations for each nonterminal,
 * and example constraints. The constants are independent: none references another, and nothing in
 * the class computes or changes them. One problem asks for a small integer expression built from
 * x, y, 0, 1, addition and if-then-else. The other two describe the same regular-expression
 * matching task and differ only in how the star operator is unrolled.
 */
namespace BlazorApp.Logic {
    /// <summary>
    /// Has only const string fields and no instance state, so callers read it as Presets.NAME
    /// without creating an object. The values are compile-time constants, so any change takes
    /// effect only after rebuilding the code that uses them.
    /// </summary>
    public class Presets {
        /// <summary>
        /// Grammar for max2: E terms compute an Int r from x and y, and B terms compute a Bool br
        /// from x and y. The two constraints require max2 to return 4 for (4,2) and 5 for (2,5).
        /// One term that meets both is ite(lt(x,y), y, x). For (4,2), lt gives 4&lt;2, which is
        /// false, so r takes the else branch and equals x, which is 4. Because this is a verbatim @
        /// string, the quotes around 1.0.0 are written doubled.
        /// </summary>
        public const string MAX_EXP = @"(metadata :format-version ""1.0.0"")
(metadata :realizable true)

(declare-term-type E.Term); <nt>.Term naming convention is optional
(declare-term-type B.Term)
; We could also write(declare-term-type (E.Term B.Term)) for brevity

(synth-term max2 E.Term (
(declare-var (et et1 et2) E.Term) ; Invisible outside of synth-term
(declare-var (bt bt1 bt2) B.Term)

  (declare-var(x y r iv1 iv2) Int) ; Var names cannot start with numerals
 (declare-var (br bv1 bv2) Bool)

  ; Declarations for nonterminals, including sem rel signature
  ; <nt>.Sem naming convention is optional
  (declare-nt E E.Term (E.Sem (E.Term Int Int Int)))
  (declare-nt B B.Term(B.Sem (B.Term Int Int Bool)))

  ((E et) (E.Sem et x y(! r :out)) ; Annotation used to mark output variable
   ($x (= r x)) ; As usual, <node>.Syn naming convention is optional
   ($y (= r y))
    ($0 (= r 0)) ; RHS constructors can start with numerals(SMTLIB2 does not allow this)
    ($1 (= r 1))
    
    
    (($+ (E et1) (E et2)) (and
      (E.Sem et1 x y iv1)
      (E.Sem et2 x y iv2)
      (= r(+ iv1 iv2))
    ))

    (($ite(B bt1) (E et1) (E et2))
      (and
        (B.Sem bt1 x y bv1)
        (E.Sem et1 x y iv1)
        (E.Sem et2 x y iv2)
        (= r(ite bv1 iv1 iv2))
      )
    )
  )
  ((B bt) (B.Sem bt x y(! br :out))

     ($true (= br true))
     ($false (= br false))
     (($not(B bt1))
        (and
            (B.Sem bt1 x y bv1)
            (= br(not bv1))
        )
     )
     
     (($and(B bt1) (B bt2))
        (and
            (B.Sem bt1 x y bv1)
            (B.Sem bt2 x y bv2)
            (= br(and bv1 bv2))
        )
     )
     
    (($lt(E et1) (E et2)) (and
      (E.Sem et1 x y iv1)
      (E.Sem et2 x y iv2)
      (= br(< iv1 iv2))
    ))
  )
))

(constraint (E.Sem max2 4 2 4))
(constraint (E.Sem max2 2 5 5))

";

        /// <summary>
        /// Regex matching over strings of at most 4 symbols stored in s_0..s_3. R.Sem returns 15
        /// Bools X_i_j for 0≤i≤j≤4, and X_i_j is true when the regex matches the symbols from
        /// position i up to but not including j. $eval picks X_0_len, and no disjunct applies when
        /// len is outside 0..4. Concatenation is a Boolean matrix product over the split point k,
        /// so X_0_2 = A_0_0∧B_0_2 ∨ A_0_1∧B_1_2 ∨ A_0_2∧B_2_2. A symbol value of 3 satisfies both
        /// $0 and $1. $star recurses on len, with the base case at len 0 giving the identity, which
        /// is the same as $eps. Each step then forms B ∨ A·B. At len 2 this unrolls to I ∨ A ∨ A·A.
        /// In each constraint, the first number is len, the next four are s_0..s_3, and the last is
        /// the expected match. Symbols after len do not affect the result, because X_0_len only
        /// combines cells with j≤len.
        /// </summary>
        public const string REGEX_04_LIN = @"(metadata :format-version ""1.0.0"")
(metadata :author ""Alex Sample"")
(metadata :description ""GCPE_04: begins with 1, ends with 0"")

; string length: 4

(declare-term-type Start.Term)
(declare-term-type R.Term)

(synth-term match_regex Start.Term (
    (declare-nt Start Start.Term (Start.Sem (Start.Term Int Int Int Int Int Bool)))
    (declare-nt R R.Term (R.Sem (R.Term Int Int Int Int Int Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool )))
    
    (declare-var start.t Start.Term)
    (declare-var (r.t r.t1 r.t2) R.Term)
    
    (declare-var len Int)
    (declare-var (s_0 s_1 s_2 s_3 ) Int)
    (declare-var result Bool)
    (declare-var nxt Int)
    (declare-var (X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) Bool)
    (declare-var (A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 ) Bool)
    (declare-var (B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 ) Bool)
    
    ((Start start.t) (Start.Sem start.t len s_0 s_1 s_2 s_3  (! result :out))
    ; Evaluate regex on all substrings, return corner element
        (($eval (R r.t))
            (and (= len 0) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_0) )
            (and (= len 1) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_1) )
            (and (= len 2) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_2) )
            (and (= len 3) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_3) )
            (and (= len 4) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_4) )
        )
    )
    
    ((R r.t) (R.Sem r.t len s_0 s_1 s_2 s_3  (! X_0_0 :out) (! X_0_1 :out) (! X_0_2 :out) (! X_0_3 :out) (! X_0_4 :out) (! X_1_1 :out) (! X_1_2 :out) (! X_1_3 :out) (! X_1_4 :out) (! X_2_2 :out) (! X_2_3 :out) (! X_2_4 :out) (! X_3_3 :out) (! X_3_4 :out) (! X_4_4 :out) )
        ($eps
            (and
                (= X_0_0 true) (= X_0_1 false) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 true) (= X_1_2 false) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 true) (= X_2_3 false) (= X_2_4 false) 
                (= X_3_3 true) (= X_3_4 false) 
                (= X_4_4 true) 
            )
        )
        

        ; phi production is omitted

    
        ; any (regex dot)
        ($any
            (and
                (= X_0_0 false) (= X_0_1 true) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 false) (= X_1_2 true) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 false) (= X_2_3 true) (= X_2_4 false) 
                (= X_3_3 false) (= X_3_4 true) 
                (= X_4_4 false) 
        ))
        
        ; characters (with negative sigma)

        ; character 0
        ($0
            (and
                (= X_0_0 false) (= X_0_1 (or (= s_0 0) (= s_0 3))) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 false) (= X_1_2 (or (= s_1 0) (= s_1 3))) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 false) (= X_2_3 (or (= s_2 0) (= s_2 3))) (= X_2_4 false) 
                (= X_3_3 false) (= X_3_4 (or (= s_3 0) (= s_3 3))) 
                (= X_4_4 false) 
            )
        )

        ; character 1
        ($1
            (and
                (= X_0_0 false) (= X_0_1 (or (= s_0 1) (= s_0 3))) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 false) (= X_1_2 (or (= s_1 1) (= s_1 3))) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 false) (= X_2_3 (or (= s_2 1) (= s_2 3))) (= X_2_4 false) 
                (= X_3_3 false) (= X_3_4 (or (= s_3 1) (= s_3 3))) 
                (= X_4_4 false) 
            )
        )

        
        ; Disjunction
        (($or (R r.t1) (R r.t2))
            (and
                (R.Sem r.t1 len s_0 s_1 s_2 s_3  A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 )
                (R.Sem r.t2 len s_0 s_1 s_2 s_3  B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 )
                
                ; X = A+B
                
                (= X_0_0 (or A_0_0 B_0_0))
                (= X_0_1 (or A_0_1 B_0_1))
                (= X_0_2 (or A_0_2 B_0_2))
                (= X_0_3 (or A_0_3 B_0_3))
                (= X_0_4 (or A_0_4 B_0_4))
                (= X_1_1 (or A_1_1 B_1_1))
                (= X_1_2 (or A_1_2 B_1_2))
                (= X_1_3 (or A_1_3 B_1_3))
                (= X_1_4 (or A_1_4 B_1_4))
                (= X_2_2 (or A_2_2 B_2_2))
                (= X_2_3 (or A_2_3 B_2_3))
                (= X_2_4 (or A_2_4 B_2_4))
                (= X_3_3 (or A_3_3 B_3_3))
                (= X_3_4 (or A_3_4 B_3_4))
                (= X_4_4 (or A_4_4 B_4_4))
            )
        )
        
        
        ; Concatenation
        (($concat (R r.t1) (R r.t2))
            (and
                (R.Sem r.t1 len s_0 s_1 s_2 s_3  A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 )
                (R.Sem r.t2 len s_0 s_1 s_2 s_3  B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 )
                
                ; X = AB
                
                (= X_0_0 (or (and A_0_0 B_0_0)                                                                         ))
                (= X_0_1 (or (and A_0_0 B_0_1) (and A_0_1 B_1_1)                                                       ))
                (= X_0_2 (or (and A_0_0 B_0_2) (and A_0_1 B_1_2) (and A_0_2 B_2_2)                                     ))
                (= X_0_3 (or (and A_0_0 B_0_3) (and A_0_1 B_1_3) (and A_0_2 B_2_3) (and A_0_3 B_3_3)                   ))
                (= X_0_4 (or (and A_0_0 B_0_4) (and A_0_1 B_1_4) (and A_0_2 B_2_4) (and A_0_3 B_3_4) (and A_0_4 B_4_4) ))
                (= X_1_1 (or                   (and A_1_1 B_1_1)                                                       ))
                (= X_1_2 (or                   (and A_1_1 B_1_2) (and A_1_2 B_2_2)                                     ))
                (= X_1_3 (or                   (and A_1_1 B_1_3) (and A_1_2 B_2_3) (and A_1_3 B_3_3)                   ))
                (= X_1_4 (or                   (and A_1_1 B_1_4) (and A_1_2 B_2_4) (and A_1_3 B_3_4) (and A_1_4 B_4_4) ))
                (= X_2_2 (or                                     (and A_2_2 B_2_2)                                     ))
                (= X_2_3 (or                                     (and A_2_2 B_2_3) (and A_2_3 B_3_3)                   ))
                (= X_2_4 (or                                     (and A_2_2 B_2_4) (and A_2_3 B_3_4) (and A_2_4 B_4_4) ))
                (= X_3_3 (or                                                       (and A_3_3 B_3_3)                   ))
                (= X_3_4 (or                                                       (and A_3_3 B_3_4) (and A_3_4 B_4_4) ))
                (= X_4_4 (or                                                                         (and A_4_4 B_4_4) ))
            )
        )
        
        ; Kleene star
        (($star (R r.t1))
            ; Base case
            (and 
                (= 0 len) 
                (= X_0_0 true) (= X_0_1 false) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 true) (= X_1_2 false) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 true) (= X_2_3 false) (= X_2_4 false) 
                (= X_3_3 true) (= X_3_4 false) 
                (= X_4_4 true) 
            )
            ; Inductive case
            (and
                (< 0 len)
                (= nxt (- len 1))
                (R.Sem r.t1 len s_0 s_1 s_2 s_3  A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 )
                (R.Sem r.t  nxt s_0 s_1 s_2 s_3  B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 )
                
                ; X = (X X_{k-1}) + X_{k-1} = (AB)+B
                
                (= X_0_0 (or B_0_0 (and A_0_0 B_0_0)                                                                         ))
                (= X_0_1 (or B_0_1 (and A_0_0 B_0_1) (and A_0_1 B_1_1)                                                       ))
                (= X_0_2 (or B_0_2 (and A_0_0 B_0_2) (and A_0_1 B_1_2) (and A_0_2 B_2_2)                                     ))
                (= X_0_3 (or B_0_3 (and A_0_0 B_0_3) (and A_0_1 B_1_3) (and A_0_2 B_2_3) (and A_0_3 B_3_3)                   ))
                (= X_0_4 (or B_0_4 (and A_0_0 B_0_4) (and A_0_1 B_1_4) (and A_0_2 B_2_4) (and A_0_3 B_3_4) (and A_0_4 B_4_4) ))
                (= X_1_1 (or B_1_1                   (and A_1_1 B_1_1)                                                       ))
                (= X_1_2 (or B_1_2                   (and A_1_1 B_1_2) (and A_1_2 B_2_2)                                     ))
                (= X_1_3 (or B_1_3                   (and A_1_1 B_1_3) (and A_1_2 B_2_3) (and A_1_3 B_3_3)                   ))
                (= X_1_4 (or B_1_4                   (and A_1_1 B_1_4) (and A_1_2 B_2_4) (and A_1_3 B_3_4) (and A_1_4 B_4_4) ))
                (= X_2_2 (or B_2_2                                     (and A_2_2 B_2_2)                                     ))
                (= X_2_3 (or B_2_3                                     (and A_2_2 B_2_3) (and A_2_3 B_3_3)                   ))
                (= X_2_4 (or B_2_4                                     (and A_2_2 B_2_4) (and A_2_3 B_3_4) (and A_2_4 B_4_4) ))
                (= X_3_3 (or B_3_3                                                       (and A_3_3 B_3_3)                   ))
                (= X_3_4 (or B_3_4                                                       (and A_3_3 B_3_4) (and A_3_4 B_4_4) ))
                (= X_4_4 (or B_4_4                                                                         (and A_4_4 B_4_4) ))
            )
        )
    )
))

; GCPE_04: begins with 1, ends with 0

(constraint (Start.Sem match_regex 2 1 0 9 9 true))
(constraint (Start.Sem match_regex 3 1 2 0 9 true))
(constraint (Start.Sem match_regex 4 1 2 2 0 true))
(constraint (Start.Sem match_regex 1 0 9 9 9 false))
(constraint (Start.Sem match_regex 1 1 9 9 9 false))
(constraint (Start.Sem match_regex 2 1 1 9 9 false))
(constraint (Start.Sem match_regex 3 1 3 1 9 false))
(constraint (Start.Sem match_regex 3 0 3 0 9 false))
(constraint (Start.Sem match_regex 3 0 3 1 9 false))";

        /// <summary>
        /// Has the same header, grammar and constraints as REGEX_04_LIN except for the $star
        /// production, which splits on the parity of len. When len is odd, star is evaluated at
        /// len-1 and the result is B ∨ A·B, as in the linear version. When len is even and
        /// positive, star is evaluated once at len/2 and its matrix is squared, giving X = A·A. For
        /// len 4, the chain is 4→2→1→0, so there are three recursive steps instead of four. At len
        /// 1 the result is I ∨ A. Squaring at len 2 gives I ∨ A ∨ A², and squaring again at len 4
        /// gives I ∨ A ∨ A² ∨ A³ ∨ A⁴.
        /// </summary>
        public const string REGEX_04_LOG = @"(metadata :format-version ""1.0.0"")
(metadata :author ""Alex Sample"")
(metadata :description ""GCPE_04: begins with 1, ends with 0"")

; string length: 4

(declare-term-type Start.Term)
(declare-term-type R.Term)

(synth-term match_regex Start.Term (
    (declare-nt Start Start.Term (Start.Sem (Start.Term Int Int Int Int Int Bool)))
    (declare-nt R R.Term (R.Sem (R.Term Int Int Int Int Int Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool Bool )))
    
    (declare-var start.t Start.Term)
    (declare-var (r.t r.t1 r.t2) R.Term)
    
    (declare-var len Int)
    (declare-var (s_0 s_1 s_2 s_3 ) Int)
    (declare-var result Bool)
    (declare-var nxt Int)
    (declare-var (X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) Bool)
    (declare-var (A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 ) Bool)
    (declare-var (B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 ) Bool)
    
    ((Start start.t) (Start.Sem start.t len s_0 s_1 s_2 s_3  (! result :out))
    ; Evaluate regex on all substrings, return corner element
        (($eval (R r.t))
            (and (= len 0) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_0) )
            (and (= len 1) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_1) )
            (and (= len 2) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_2) )
            (and (= len 3) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_3) )
            (and (= len 4) (R.Sem r.t len s_0 s_1 s_2 s_3  X_0_0 X_0_1 X_0_2 X_0_3 X_0_4 X_1_1 X_1_2 X_1_3 X_1_4 X_2_2 X_2_3 X_2_4 X_3_3 X_3_4 X_4_4 ) (= result X_0_4) )
        )
    )
    
    ((R r.t) (R.Sem r.t len s_0 s_1 s_2 s_3  (! X_0_0 :out) (! X_0_1 :out) (! X_0_2 :out) (! X_0_3 :out) (! X_0_4 :out) (! X_1_1 :out) (! X_1_2 :out) (! X_1_3 :out) (! X_1_4 :out) (! X_2_2 :out) (! X_2_3 :out) (! X_2_4 :out) (! X_3_3 :out) (! X_3_4 :out) (! X_4_4 :out) )
        ($eps
            (and
                (= X_0_0 true) (= X_0_1 false) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 true) (= X_1_2 false) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 true) (= X_2_3 false) (= X_2_4 false) 
                (= X_3_3 true) (= X_3_4 false) 
                (= X_4_4 true) 
            )
        )
        

        ; phi production is omitted

    
        ; any (regex dot)
        ($any
            (and
                (= X_0_0 false) (= X_0_1 true) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 false) (= X_1_2 true) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 false) (= X_2_3 true) (= X_2_4 false) 
                (= X_3_3 false) (= X_3_4 true) 
                (= X_4_4 false) 
        ))
        
        ; characters (with negative sigma)

        ; character 0
        ($0
            (and
                (= X_0_0 false) (= X_0_1 (or (= s_0 0) (= s_0 3))) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 false) (= X_1_2 (or (= s_1 0) (= s_1 3))) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 false) (= X_2_3 (or (= s_2 0) (= s_2 3))) (= X_2_4 false) 
                (= X_3_3 false) (= X_3_4 (or (= s_3 0) (= s_3 3))) 
                (= X_4_4 false) 
            )
        )

        ; character 1
        ($1
            (and
                (= X_0_0 false) (= X_0_1 (or (= s_0 1) (= s_0 3))) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 false) (= X_1_2 (or (= s_1 1) (= s_1 3))) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 false) (= X_2_3 (or (= s_2 1) (= s_2 3))) (= X_2_4 false) 
                (= X_3_3 false) (= X_3_4 (or (= s_3 1) (= s_3 3))) 
                (= X_4_4 false) 
            )
        )

        
        ; Disjunction
        (($or (R r.t1) (R r.t2))
            (and
                (R.Sem r.t1 len s_0 s_1 s_2 s_3  A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 )
                (R.Sem r.t2 len s_0 s_1 s_2 s_3  B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 )
                
                ; X = A+B
                
                (= X_0_0 (or A_0_0 B_0_0))
                (= X_0_1 (or A_0_1 B_0_1))
                (= X_0_2 (or A_0_2 B_0_2))
                (= X_0_3 (or A_0_3 B_0_3))
                (= X_0_4 (or A_0_4 B_0_4))
                (= X_1_1 (or A_1_1 B_1_1))
                (= X_1_2 (or A_1_2 B_1_2))
                (= X_1_3 (or A_1_3 B_1_3))
                (= X_1_4 (or A_1_4 B_1_4))
                (= X_2_2 (or A_2_2 B_2_2))
                (= X_2_3 (or A_2_3 B_2_3))
                (= X_2_4 (or A_2_4 B_2_4))
                (= X_3_3 (or A_3_3 B_3_3))
                (= X_3_4 (or A_3_4 B_3_4))
                (= X_4_4 (or A_4_4 B_4_4))
            )
        )
        
        
        ; Concatenation
        (($concat (R r.t1) (R r.t2))
            (and
                (R.Sem r.t1 len s_0 s_1 s_2 s_3  A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 )
                (R.Sem r.t2 len s_0 s_1 s_2 s_3  B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 )
                
                ; X = AB
                
                (= X_0_0 (or (and A_0_0 B_0_0)                                                                         ))
                (= X_0_1 (or (and A_0_0 B_0_1) (and A_0_1 B_1_1)                                                       ))
                (= X_0_2 (or (and A_0_0 B_0_2) (and A_0_1 B_1_2) (and A_0_2 B_2_2)                                     ))
                (= X_0_3 (or (and A_0_0 B_0_3) (and A_0_1 B_1_3) (and A_0_2 B_2_3) (and A_0_3 B_3_3)                   ))
                (= X_0_4 (or (and A_0_0 B_0_4) (and A_0_1 B_1_4) (and A_0_2 B_2_4) (and A_0_3 B_3_4) (and A_0_4 B_4_4) ))
                (= X_1_1 (or                   (and A_1_1 B_1_1)                                                       ))
                (= X_1_2 (or                   (and A_1_1 B_1_2) (and A_1_2 B_2_2)                                     ))
                (= X_1_3 (or                   (and A_1_1 B_1_3) (and A_1_2 B_2_3) (and A_1_3 B_3_3)                   ))
                (= X_1_4 (or                   (and A_1_1 B_1_4) (and A_1_2 B_2_4) (and A_1_3 B_3_4) (and A_1_4 B_4_4) ))
                (= X_2_2 (or                                     (and A_2_2 B_2_2)                                     ))
                (= X_2_3 (or                                     (and A_2_2 B_2_3) (and A_2_3 B_3_3)                   ))
                (= X_2_4 (or                                     (and A_2_2 B_2_4) (and A_2_3 B_3_4) (and A_2_4 B_4_4) ))
                (= X_3_3 (or                                                       (and A_3_3 B_3_3)                   ))
                (= X_3_4 (or                                                       (and A_3_3 B_3_4) (and A_3_4 B_4_4) ))
                (= X_4_4 (or                                                                         (and A_4_4 B_4_4) ))
            )
        )
        
        ; Kleene star with Logarithmic semantics
        (($star (R r.t1))
            ; Base case
            (and 
                (= 0 len) 
                (= X_0_0 true) (= X_0_1 false) (= X_0_2 false) (= X_0_3 false) (= X_0_4 false) 
                (= X_1_1 true) (= X_1_2 false) (= X_1_3 false) (= X_1_4 false) 
                (= X_2_2 true) (= X_2_3 false) (= X_2_4 false) 
                (= X_3_3 true) (= X_3_4 false) 
                (= X_4_4 true) 
            )
            ; Inductive case (odd)
            (and
                (= 1 (mod len 2))
                (< 0 len)
                (= nxt (- len 1))
                (R.Sem r.t1 len s_0 s_1 s_2 s_3  A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 )
                (R.Sem r.t  nxt s_0 s_1 s_2 s_3  B_0_0 B_0_1 B_0_2 B_0_3 B_0_4 B_1_1 B_1_2 B_1_3 B_1_4 B_2_2 B_2_3 B_2_4 B_3_3 B_3_4 B_4_4 )
                
                ; X_{k} = X_{k-1} X
                
                (= X_0_0 (or B_0_0 (and A_0_0 B_0_0)                                                                         ))
                (= X_0_1 (or B_0_1 (and A_0_0 B_0_1) (and A_0_1 B_1_1)                                                       ))
                (= X_0_2 (or B_0_2 (and A_0_0 B_0_2) (and A_0_1 B_1_2) (and A_0_2 B_2_2)                                     ))
                (= X_0_3 (or B_0_3 (and A_0_0 B_0_3) (and A_0_1 B_1_3) (and A_0_2 B_2_3) (and A_0_3 B_3_3)                   ))
                (= X_0_4 (or B_0_4 (and A_0_0 B_0_4) (and A_0_1 B_1_4) (and A_0_2 B_2_4) (and A_0_3 B_3_4) (and A_0_4 B_4_4) ))
                (= X_1_1 (or B_1_1                   (and A_1_1 B_1_1)                                                       ))
                (= X_1_2 (or B_1_2                   (and A_1_1 B_1_2) (and A_1_2 B_2_2)                                     ))
                (= X_1_3 (or B_1_3                   (and A_1_1 B_1_3) (and A_1_2 B_2_3) (and A_1_3 B_3_3)                   ))
                (= X_1_4 (or B_1_4                   (and A_1_1 B_1_4) (and A_1_2 B_2_4) (and A_1_3 B_3_4) (and A_1_4 B_4_4) ))
                (= X_2_2 (or B_2_2                                     (and A_2_2 B_2_2)                                     ))
                (= X_2_3 (or B_2_3                                     (and A_2_2 B_2_3) (and A_2_3 B_3_3)                   ))
                (= X_2_4 (or B_2_4                                     (and A_2_2 B_2_4) (and A_2_3 B_3_4) (and A_2_4 B_4_4) ))
                (= X_3_3 (or B_3_3                                                       (and A_3_3 B_3_3)                   ))
                (= X_3_4 (or B_3_4                                                       (and A_3_3 B_3_4) (and A_3_4 B_4_4) ))
                (= X_4_4 (or B_4_4                                                                         (and A_4_4 B_4_4) ))
            )
            ; Inductive case (even)
            (and
                (and (< 0 len) (= 0 (mod len 2)))
                (= nxt (div len 2))
                (R.Sem r.t nxt s_0 s_1 s_2 s_3  A_0_0 A_0_1 A_0_2 A_0_3 A_0_4 A_1_1 A_1_2 A_1_3 A_1_4 A_2_2 A_2_3 A_2_4 A_3_3 A_3_4 A_4_4 )
                
                ; X_{k} = (X_{k/2} X_{k/2})
                
                (= X_0_0 (or (and A_0_0 A_0_0)                                                                         ))
                (= X_0_1 (or (and A_0_0 A_0_1) (and A_0_1 A_1_1)                                                       ))
                (= X_0_2 (or (and A_0_0 A_0_2) (and A_0_1 A_1_2) (and A_0_2 A_2_2)                                     ))
                (= X_0_3 (or (and A_0_0 A_0_3) (and A_0_1 A_1_3) (and A_0_2 A_2_3) (and A_0_3 A_3_3)                   ))
                (= X_0_4 (or (and A_0_0 A_0_4) (and A_0_1 A_1_4) (and A_0_2 A_2_4) (and A_0_3 A_3_4) (and A_0_4 A_4_4) ))
                (= X_1_1 (or                   (and A_1_1 A_1_1)                                                       ))
                (= X_1_2 (or                   (and A_1_1 A_1_2) (and A_1_2 A_2_2)                                     ))
                (= X_1_3 (or                   (and A_1_1 A_1_3) (and A_1_2 A_2_3) (and A_1_3 A_3_3)                   ))
                (= X_1_4 (or                   (and A_1_1 A_1_4) (and A_1_2 A_2_4) (and A_1_3 A_3_4) (and A_1_4 A_4_4) ))
                (= X_2_2 (or                                     (and A_2_2 A_2_2)                                     ))
                (= X_2_3 (or                                     (and A_2_2 A_2_3) (and A_2_3 A_3_3)                   ))
                (= X_2_4 (or                                     (and A_2_2 A_2_4) (and A_2_3 A_3_4) (and A_2_4 A_4_4) ))
                (= X_3_3 (or                                                       (and A_3_3 A_3_3)                   ))
                (= X_3_4 (or                                                       (and A_3_3 A_3_4) (and A_3_4 A_4_4) ))
                (= X_4_4 (or                                                                         (and A_4_4 A_4_4) ))
            )
        )
    )
))

; GCPE_04: begins with 1, ends with 0

(constraint (Start.Sem match_regex 2 1 0 9 9 true))
(constraint (Start.Sem match_regex 3 1 2 0 9 true))
(constraint (Start.Sem match_regex 4 1 2 2 0 true))
(constraint (Start.Sem match_regex 1 0 9 9 9 false))
(constraint (Start.Sem match_regex 1 1 9 9 9 false))
(constraint (Start.Sem match_regex 2 1 1 9 9 false))
(constraint (Start.Sem match_regex 3 1 3 1 9 false))
(constraint (Start.Sem match_regex 3 0 3 0 9 false))
(constraint (Start.Sem match_regex 3 0 3 1 9 false))";
    }
}
