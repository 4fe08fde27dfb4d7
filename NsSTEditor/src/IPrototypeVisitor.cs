namespace NsSTEditor
{
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="PrototypeParser"/>.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.5")]
[System.CLSCompliant(false)]
public interface IPrototypeVisitor<Result> : IParseTreeVisitor<Result> {
	Result VisitPou([NotNull] PrototypeParser.PouContext context);
	Result VisitFunction([NotNull] PrototypeParser.FunctionContext context);
	Result VisitFunctionblock([NotNull] PrototypeParser.FunctionblockContext context);
	Result VisitVar_ext_section([NotNull] PrototypeParser.Var_ext_sectionContext context);
	Result VisitVar_in_section([NotNull] PrototypeParser.Var_in_sectionContext context);
	Result VisitVar_out_section([NotNull] PrototypeParser.Var_out_sectionContext context);
	Result VisitVar_in_out_section([NotNull] PrototypeParser.Var_in_out_sectionContext context);
	Result VisitVar_decl([NotNull] PrototypeParser.Var_declContext context);
	Result VisitTypedecl([NotNull] PrototypeParser.TypedeclContext context);
	Result VisitArray_def([NotNull] PrototypeParser.Array_defContext context);
	Result VisitArray_indices([NotNull] PrototypeParser.Array_indicesContext context);
	Result VisitLower_boundary([NotNull] PrototypeParser.Lower_boundaryContext context);
	Result VisitUpper_boundary([NotNull] PrototypeParser.Upper_boundaryContext context);
	Result VisitName([NotNull] PrototypeParser.NameContext context);
	Result VisitReturntype([NotNull] PrototypeParser.ReturntypeContext context);
	Result VisitTypename([NotNull] PrototypeParser.TypenameContext context);
}
}
