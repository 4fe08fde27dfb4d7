namespace NsSTEditor
{
using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;

/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="PrototypeParser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.5")]
[System.CLSCompliant(false)]
public interface IPrototypeListener : IParseTreeListener {
	void EnterPou([NotNull] PrototypeParser.PouContext context);
	void ExitPou([NotNull] PrototypeParser.PouContext context);
	void EnterFunction([NotNull] PrototypeParser.FunctionContext context);
	void ExitFunction([NotNull] PrototypeParser.FunctionContext context);
	void EnterFunctionblock([NotNull] PrototypeParser.FunctionblockContext context);
	void ExitFunctionblock([NotNull] PrototypeParser.FunctionblockContext context);
	void EnterVar_ext_section([NotNull] PrototypeParser.Var_ext_sectionContext context);
	void ExitVar_ext_section([NotNull] PrototypeParser.Var_ext_sectionContext context);
	void EnterVar_in_section([NotNull] PrototypeParser.Var_in_sectionContext context);
	void ExitVar_in_section([NotNull] PrototypeParser.Var_in_sectionContext context);
	void EnterVar_out_section([NotNull] PrototypeParser.Var_out_sectionContext context);
	void ExitVar_out_section([NotNull] PrototypeParser.Var_out_sectionContext context);
	void EnterVar_in_out_section([NotNull] PrototypeParser.Var_in_out_sectionContext context);
	void ExitVar_in_out_section([NotNull] PrototypeParser.Var_in_out_sectionContext context);
	void EnterVar_decl([NotNull] PrototypeParser.Var_declContext context);
	void ExitVar_decl([NotNull] PrototypeParser.Var_declContext context);
	void EnterTypedecl([NotNull] PrototypeParser.TypedeclContext context);
	void ExitTypedecl([NotNull] PrototypeParser.TypedeclContext context);
	void EnterArray_def([NotNull] PrototypeParser.Array_defContext context);
	void ExitArray_def([NotNull] PrototypeParser.Array_defContext context);
	void EnterArray_indices([NotNull] PrototypeParser.Array_indicesContext context);
	void ExitArray_indices([NotNull] PrototypeParser.Array_indicesContext context);
	void EnterLower_boundary([NotNull] PrototypeParser.Lower_boundaryContext context);
	void ExitLower_boundary([NotNull] PrototypeParser.Lower_boundaryContext context);
	void EnterUpper_boundary([NotNull] PrototypeParser.Upper_boundaryContext context);
	void ExitUpper_boundary([NotNull] PrototypeParser.Upper_boundaryContext context);
	void EnterName([NotNull] PrototypeParser.NameContext context);
	void ExitName([NotNull] PrototypeParser.NameContext context);
	void EnterReturntype([NotNull] PrototypeParser.ReturntypeContext context);
	void ExitReturntype([NotNull] PrototypeParser.ReturntypeContext context);
	void EnterTypename([NotNull] PrototypeParser.TypenameContext context);
	void ExitTypename([NotNull] PrototypeParser.TypenameContext context);
}
}
