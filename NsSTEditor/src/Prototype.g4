/*
 * Prototype.g4: the prototypes of catalog POUs that are dropped into the IEC text editors
 * (FUNCTION ... END_FUNCTION, FUNCTION_BLOCK ... END_FUNCTION_BLOCK, VAR_EXTERNAL ... END_VAR).
 * Keywords are case-insensitive; whitespace, line breaks, comments and edge qualifiers are skipped.
 *
 * The lexer (src/PrototypeLexer.cs) and the parse tables in src/PrototypeParser.cs were generated
 * once from this file with the Antlr4.CodeGenerator 4.6.6 tool jar:
 *   java -jar antlr4-csharp-4.6.6-complete.jar -Dlanguage=CSharp_v4_5 -package NsSTEditor -visitor Prototype.g4
 */
grammar Prototype;

pou                : function | functionblock | var_ext_section ;

function           : FUN_START name COLON returntype var_in_section? FUN_END ;

functionblock      : FUB_START name var_in_section? var_out_section? var_in_out_section? FUB_END ;

var_ext_section    : VAR_EXT_START var_decl* VAR_END ;

var_in_section     : VAR_IN_START var_decl* VAR_END ;

var_out_section    : VAR_OUT_START var_decl* VAR_END ;

var_in_out_section : VAR_IN_OUT_START var_decl* VAR_END ;

var_decl           : name COLON typedecl SEMICOLON ;

typedecl           : typename | array_def ;

array_def          : ARRAY array_indices OF typename ;

array_indices      : L_BRACKET lower_boundary TWO_DOTS upper_boundary R_BRACKET ;

lower_boundary     : NUMBER ;

upper_boundary     : NUMBER ;

name               : IDENTIFIER ;

returntype         : IDENTIFIER ;

typename           : IDENTIFIER ;

ARRAY            : A R R A Y ;
OF               : O F ;
FUN_START        : F U N C T I O N ;
FUB_START        : F U N C T I O N '_' B L O C K ;
FUN_END          : E N D '_' F U N C T I O N ;
FUB_END          : E N D '_' F U N C T I O N '_' B L O C K ;
VAR_IN_START     : V A R '_' I N P U T ;
VAR_EXT_START    : V A R '_' E X T E R N A L ;
VAR_OUT_START    : V A R '_' O U T P U T ;
VAR_IN_OUT_START : V A R '_' I N '_' O U T ;
VAR_END          : E N D '_' V A R ;
R_EDGE           : R '_' E D G E -> skip ;
F_EDGE           : F '_' E D G E -> skip ;
IDENTIFIER       : [a-zA-Z_] [a-zA-Z_0-9]* ;
TEXT             : '(*' .*? '*)' -> skip ;
NUMBER           : [+-]? [0-9]+ ;
TWO_DOTS         : '.' '.' ;
WHITESPACE       : [ \t]+ -> skip ;
NEWLINE          : [\r\n]+ -> skip ;
COLON            : [:] ;
SEMICOLON        : [;] ;
L_BRACKET        : [[] ;
R_BRACKET        : [\]] ;

fragment A : [aA] ; fragment B : [bB] ; fragment C : [cC] ; fragment D : [dD] ;
fragment E : [eE] ; fragment F : [fF] ; fragment G : [gG] ; fragment I : [iI] ;
fragment K : [kK] ; fragment L : [lL] ; fragment N : [nN] ; fragment O : [oO] ;
fragment P : [pP] ; fragment R : [rR] ; fragment T : [tT] ; fragment U : [uU] ;
fragment V : [vV] ; fragment X : [xX] ; fragment Y : [yY] ;
