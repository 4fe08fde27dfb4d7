namespace NsSTEditor
{
using Antlr4.Runtime.Misc;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
using IToken = Antlr4.Runtime.IToken;

/// <summary>
/// This class provides an empty implementation of <see cref="IPrototypeListener"/>,
/// which can be extended to create a listener which only needs to handle a subset
/// of the available methods.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.5")]
[System.CLSCompliant(false)]
public class PrototypeBaseListener : IPrototypeListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.pou"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPou([NotNull] PrototypeParser.PouContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.pou"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPou([NotNull] PrototypeParser.PouContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.function"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunction([NotNull] PrototypeParser.FunctionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.function"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunction([NotNull] PrototypeParser.FunctionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.functionblock"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionblock([NotNull] PrototypeParser.FunctionblockContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.functionblock"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionblock([NotNull] PrototypeParser.FunctionblockContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.var_ext_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_ext_section([NotNull] PrototypeParser.Var_ext_sectionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.var_ext_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_ext_section([NotNull] PrototypeParser.Var_ext_sectionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.var_in_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_in_section([NotNull] PrototypeParser.Var_in_sectionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.var_in_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_in_section([NotNull] PrototypeParser.Var_in_sectionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.var_out_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_out_section([NotNull] PrototypeParser.Var_out_sectionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.var_out_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_out_section([NotNull] PrototypeParser.Var_out_sectionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.var_in_out_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_in_out_section([NotNull] PrototypeParser.Var_in_out_sectionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.var_in_out_section"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_in_out_section([NotNull] PrototypeParser.Var_in_out_sectionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.var_decl"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_decl([NotNull] PrototypeParser.Var_declContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.var_decl"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_decl([NotNull] PrototypeParser.Var_declContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.typedecl"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTypedecl([NotNull] PrototypeParser.TypedeclContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.typedecl"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTypedecl([NotNull] PrototypeParser.TypedeclContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.array_def"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterArray_def([NotNull] PrototypeParser.Array_defContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.array_def"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitArray_def([NotNull] PrototypeParser.Array_defContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.array_indices"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterArray_indices([NotNull] PrototypeParser.Array_indicesContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.array_indices"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitArray_indices([NotNull] PrototypeParser.Array_indicesContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.lower_boundary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLower_boundary([NotNull] PrototypeParser.Lower_boundaryContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.lower_boundary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLower_boundary([NotNull] PrototypeParser.Lower_boundaryContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.upper_boundary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterUpper_boundary([NotNull] PrototypeParser.Upper_boundaryContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.upper_boundary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitUpper_boundary([NotNull] PrototypeParser.Upper_boundaryContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.name"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterName([NotNull] PrototypeParser.NameContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.name"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitName([NotNull] PrototypeParser.NameContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.returntype"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterReturntype([NotNull] PrototypeParser.ReturntypeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.returntype"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitReturntype([NotNull] PrototypeParser.ReturntypeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PrototypeParser.typename"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTypename([NotNull] PrototypeParser.TypenameContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PrototypeParser.typename"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTypename([NotNull] PrototypeParser.TypenameContext context) { }

	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
}
}
