namespace NsSTEditor {
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.5")]
[System.CLSCompliant(false)]
public class PrototypeParser : Parser {
	public const int
		ARRAY=1, OF=2, FUN_START=3, FUB_START=4, FUN_END=5, FUB_END=6, VAR_IN_START=7,
		VAR_EXT_START=8, VAR_OUT_START=9, VAR_IN_OUT_START=10, VAR_END=11, R_EDGE=12,
		F_EDGE=13, IDENTIFIER=14, TEXT=15, NUMBER=16, TWO_DOTS=17, WHITESPACE=18,
		NEWLINE=19, COLON=20, SEMICOLON=21, L_BRACKET=22, R_BRACKET=23;
	public const int
		RULE_pou = 0, RULE_function = 1, RULE_functionblock = 2, RULE_var_ext_section = 3,
		RULE_var_in_section = 4, RULE_var_out_section = 5, RULE_var_in_out_section = 6,
		RULE_var_decl = 7, RULE_typedecl = 8, RULE_array_def = 9, RULE_array_indices = 10,
		RULE_lower_boundary = 11, RULE_upper_boundary = 12, RULE_name = 13, RULE_returntype = 14,
		RULE_typename = 15;

	public class PouContext : ParserRuleContext
	{
		public FunctionContext function() {
			return GetRuleContext<FunctionContext>(0);
		}
		public FunctionblockContext functionblock() {
			return GetRuleContext<FunctionblockContext>(0);
		}
		public Var_ext_sectionContext var_ext_section() {
			return GetRuleContext<Var_ext_sectionContext>(0);
		}
		public PouContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_pou; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterPou(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitPou(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPou(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public PouContext pou() {
		PouContext _localctx = new PouContext(_ctx, State);
		EnterRule(_localctx, 0, RULE_pou);
		try {
			State = 35;
			ErrorHandler.Sync(this);
			switch (_input.La(1)) {
			case FUN_START:
				EnterOuterAlt(_localctx, 1);
				{
				State = 32; function();
				}
				break;
			case FUB_START:
				EnterOuterAlt(_localctx, 2);
				{
				State = 33; functionblock();
				}
				break;
			case VAR_EXT_START:
				EnterOuterAlt(_localctx, 3);
				{
				State = 34; var_ext_section();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class FunctionContext : ParserRuleContext
	{
		public ITerminalNode FUN_START() { return GetToken(PrototypeParser.FUN_START, 0); }
		public NameContext name() {
			return GetRuleContext<NameContext>(0);
		}
		public ITerminalNode COLON() { return GetToken(PrototypeParser.COLON, 0); }
		public ReturntypeContext returntype() {
			return GetRuleContext<ReturntypeContext>(0);
		}
		public ITerminalNode FUN_END() { return GetToken(PrototypeParser.FUN_END, 0); }
		public Var_in_sectionContext var_in_section() {
			return GetRuleContext<Var_in_sectionContext>(0);
		}
		public FunctionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_function; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterFunction(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitFunction(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFunction(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public FunctionContext function() {
		FunctionContext _localctx = new FunctionContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_function);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 37; Match(FUN_START);
			State = 38; name();
			State = 39; Match(COLON);
			State = 40; returntype();
			State = 42;
			_errHandler.Sync(this);
			_la = _input.La(1);
			if (_la==VAR_IN_START) {
				{
				State = 41; var_in_section();
				}
			}

			State = 44; Match(FUN_END);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class FunctionblockContext : ParserRuleContext
	{
		public ITerminalNode FUB_START() { return GetToken(PrototypeParser.FUB_START, 0); }
		public NameContext name() {
			return GetRuleContext<NameContext>(0);
		}
		public ITerminalNode FUB_END() { return GetToken(PrototypeParser.FUB_END, 0); }
		public Var_in_sectionContext var_in_section() {
			return GetRuleContext<Var_in_sectionContext>(0);
		}
		public Var_out_sectionContext var_out_section() {
			return GetRuleContext<Var_out_sectionContext>(0);
		}
		public Var_in_out_sectionContext var_in_out_section() {
			return GetRuleContext<Var_in_out_sectionContext>(0);
		}
		public FunctionblockContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_functionblock; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterFunctionblock(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitFunctionblock(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFunctionblock(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public FunctionblockContext functionblock() {
		FunctionblockContext _localctx = new FunctionblockContext(_ctx, State);
		EnterRule(_localctx, 4, RULE_functionblock);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 46; Match(FUB_START);
			State = 47; name();
			State = 49;
			_errHandler.Sync(this);
			_la = _input.La(1);
			if (_la==VAR_IN_START) {
				{
				State = 48; var_in_section();
				}
			}

			State = 52;
			_errHandler.Sync(this);
			_la = _input.La(1);
			if (_la==VAR_OUT_START) {
				{
				State = 51; var_out_section();
				}
			}

			State = 55;
			_errHandler.Sync(this);
			_la = _input.La(1);
			if (_la==VAR_IN_OUT_START) {
				{
				State = 54; var_in_out_section();
				}
			}

			State = 57; Match(FUB_END);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Var_ext_sectionContext : ParserRuleContext
	{
		public ITerminalNode VAR_EXT_START() { return GetToken(PrototypeParser.VAR_EXT_START, 0); }
		public ITerminalNode VAR_END() { return GetToken(PrototypeParser.VAR_END, 0); }
		public Var_declContext[] var_decl() {
			return GetRuleContexts<Var_declContext>();
		}
		public Var_declContext var_decl(int i) {
			return GetRuleContext<Var_declContext>(i);
		}
		public Var_ext_sectionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_var_ext_section; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterVar_ext_section(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitVar_ext_section(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitVar_ext_section(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Var_ext_sectionContext var_ext_section() {
		Var_ext_sectionContext _localctx = new Var_ext_sectionContext(_ctx, State);
		EnterRule(_localctx, 6, RULE_var_ext_section);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 59; Match(VAR_EXT_START);
			State = 63;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==IDENTIFIER) {
				{
				{
				State = 60; var_decl();
				}
				}
				State = 65;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			State = 66; Match(VAR_END);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Var_in_sectionContext : ParserRuleContext
	{
		public ITerminalNode VAR_IN_START() { return GetToken(PrototypeParser.VAR_IN_START, 0); }
		public ITerminalNode VAR_END() { return GetToken(PrototypeParser.VAR_END, 0); }
		public Var_declContext[] var_decl() {
			return GetRuleContexts<Var_declContext>();
		}
		public Var_declContext var_decl(int i) {
			return GetRuleContext<Var_declContext>(i);
		}
		public Var_in_sectionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_var_in_section; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterVar_in_section(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitVar_in_section(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitVar_in_section(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Var_in_sectionContext var_in_section() {
		Var_in_sectionContext _localctx = new Var_in_sectionContext(_ctx, State);
		EnterRule(_localctx, 8, RULE_var_in_section);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 68; Match(VAR_IN_START);
			State = 72;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==IDENTIFIER) {
				{
				{
				State = 69; var_decl();
				}
				}
				State = 74;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			State = 75; Match(VAR_END);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Var_out_sectionContext : ParserRuleContext
	{
		public ITerminalNode VAR_OUT_START() { return GetToken(PrototypeParser.VAR_OUT_START, 0); }
		public ITerminalNode VAR_END() { return GetToken(PrototypeParser.VAR_END, 0); }
		public Var_declContext[] var_decl() {
			return GetRuleContexts<Var_declContext>();
		}
		public Var_declContext var_decl(int i) {
			return GetRuleContext<Var_declContext>(i);
		}
		public Var_out_sectionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_var_out_section; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterVar_out_section(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitVar_out_section(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitVar_out_section(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Var_out_sectionContext var_out_section() {
		Var_out_sectionContext _localctx = new Var_out_sectionContext(_ctx, State);
		EnterRule(_localctx, 10, RULE_var_out_section);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 77; Match(VAR_OUT_START);
			State = 81;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==IDENTIFIER) {
				{
				{
				State = 78; var_decl();
				}
				}
				State = 83;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			State = 84; Match(VAR_END);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Var_in_out_sectionContext : ParserRuleContext
	{
		public ITerminalNode VAR_IN_OUT_START() { return GetToken(PrototypeParser.VAR_IN_OUT_START, 0); }
		public ITerminalNode VAR_END() { return GetToken(PrototypeParser.VAR_END, 0); }
		public Var_declContext[] var_decl() {
			return GetRuleContexts<Var_declContext>();
		}
		public Var_declContext var_decl(int i) {
			return GetRuleContext<Var_declContext>(i);
		}
		public Var_in_out_sectionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_var_in_out_section; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterVar_in_out_section(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitVar_in_out_section(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitVar_in_out_section(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Var_in_out_sectionContext var_in_out_section() {
		Var_in_out_sectionContext _localctx = new Var_in_out_sectionContext(_ctx, State);
		EnterRule(_localctx, 12, RULE_var_in_out_section);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 86; Match(VAR_IN_OUT_START);
			State = 90;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==IDENTIFIER) {
				{
				{
				State = 87; var_decl();
				}
				}
				State = 92;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			State = 93; Match(VAR_END);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Var_declContext : ParserRuleContext
	{
		public NameContext name() {
			return GetRuleContext<NameContext>(0);
		}
		public ITerminalNode COLON() { return GetToken(PrototypeParser.COLON, 0); }
		public TypedeclContext typedecl() {
			return GetRuleContext<TypedeclContext>(0);
		}
		public ITerminalNode SEMICOLON() { return GetToken(PrototypeParser.SEMICOLON, 0); }
		public Var_declContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_var_decl; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterVar_decl(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitVar_decl(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitVar_decl(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Var_declContext var_decl() {
		Var_declContext _localctx = new Var_declContext(_ctx, State);
		EnterRule(_localctx, 14, RULE_var_decl);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 95; name();
			State = 96; Match(COLON);
			State = 97; typedecl();
			State = 98; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class TypedeclContext : ParserRuleContext
	{
		public TypenameContext typename() {
			return GetRuleContext<TypenameContext>(0);
		}
		public Array_defContext array_def() {
			return GetRuleContext<Array_defContext>(0);
		}
		public TypedeclContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_typedecl; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterTypedecl(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitTypedecl(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTypedecl(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public TypedeclContext typedecl() {
		TypedeclContext _localctx = new TypedeclContext(_ctx, State);
		EnterRule(_localctx, 16, RULE_typedecl);
		try {
			State = 102;
			_errHandler.Sync(this);
			switch (_input.La(1)) {
			case IDENTIFIER:
				EnterOuterAlt(_localctx, 1);
				{
				State = 100; typename();
				}
				break;
			case ARRAY:
				EnterOuterAlt(_localctx, 2);
				{
				State = 101; array_def();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Array_defContext : ParserRuleContext
	{
		public ITerminalNode ARRAY() { return GetToken(PrototypeParser.ARRAY, 0); }
		public Array_indicesContext array_indices() {
			return GetRuleContext<Array_indicesContext>(0);
		}
		public ITerminalNode OF() { return GetToken(PrototypeParser.OF, 0); }
		public TypenameContext typename() {
			return GetRuleContext<TypenameContext>(0);
		}
		public Array_defContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_array_def; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterArray_def(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitArray_def(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitArray_def(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Array_defContext array_def() {
		Array_defContext _localctx = new Array_defContext(_ctx, State);
		EnterRule(_localctx, 18, RULE_array_def);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 104; Match(ARRAY);
			State = 105; array_indices();
			State = 106; Match(OF);
			State = 107; typename();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Array_indicesContext : ParserRuleContext
	{
		public ITerminalNode L_BRACKET() { return GetToken(PrototypeParser.L_BRACKET, 0); }
		public Lower_boundaryContext lower_boundary() {
			return GetRuleContext<Lower_boundaryContext>(0);
		}
		public ITerminalNode TWO_DOTS() { return GetToken(PrototypeParser.TWO_DOTS, 0); }
		public Upper_boundaryContext upper_boundary() {
			return GetRuleContext<Upper_boundaryContext>(0);
		}
		public ITerminalNode R_BRACKET() { return GetToken(PrototypeParser.R_BRACKET, 0); }
		public Array_indicesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_array_indices; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterArray_indices(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitArray_indices(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitArray_indices(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Array_indicesContext array_indices() {
		Array_indicesContext _localctx = new Array_indicesContext(_ctx, State);
		EnterRule(_localctx, 20, RULE_array_indices);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 109; Match(L_BRACKET);
			State = 110; lower_boundary();
			State = 111; Match(TWO_DOTS);
			State = 112; upper_boundary();
			State = 113; Match(R_BRACKET);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Lower_boundaryContext : ParserRuleContext
	{
		public ITerminalNode NUMBER() { return GetToken(PrototypeParser.NUMBER, 0); }
		public Lower_boundaryContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_lower_boundary; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterLower_boundary(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitLower_boundary(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitLower_boundary(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Lower_boundaryContext lower_boundary() {
		Lower_boundaryContext _localctx = new Lower_boundaryContext(_ctx, State);
		EnterRule(_localctx, 22, RULE_lower_boundary);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 115; Match(NUMBER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Upper_boundaryContext : ParserRuleContext
	{
		public ITerminalNode NUMBER() { return GetToken(PrototypeParser.NUMBER, 0); }
		public Upper_boundaryContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_upper_boundary; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterUpper_boundary(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitUpper_boundary(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitUpper_boundary(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Upper_boundaryContext upper_boundary() {
		Upper_boundaryContext _localctx = new Upper_boundaryContext(_ctx, State);
		EnterRule(_localctx, 24, RULE_upper_boundary);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 117; Match(NUMBER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class NameContext : ParserRuleContext
	{
		public ITerminalNode IDENTIFIER() { return GetToken(PrototypeParser.IDENTIFIER, 0); }
		public NameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_name; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterName(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitName(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitName(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public NameContext name() {
		NameContext _localctx = new NameContext(_ctx, State);
		EnterRule(_localctx, 26, RULE_name);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 119; Match(IDENTIFIER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class ReturntypeContext : ParserRuleContext
	{
		public ITerminalNode IDENTIFIER() { return GetToken(PrototypeParser.IDENTIFIER, 0); }
		public ReturntypeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_returntype; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterReturntype(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitReturntype(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReturntype(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public ReturntypeContext returntype() {
		ReturntypeContext _localctx = new ReturntypeContext(_ctx, State);
		EnterRule(_localctx, 28, RULE_returntype);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 121; Match(IDENTIFIER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class TypenameContext : ParserRuleContext
	{
		public ITerminalNode IDENTIFIER() { return GetToken(PrototypeParser.IDENTIFIER, 0); }
		public TypenameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_typename; } }
		public override void EnterRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.EnterTypename(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IPrototypeListener typedListener = listener as IPrototypeListener;
			if (typedListener != null) typedListener.ExitTypename(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IPrototypeVisitor<TResult> typedVisitor = visitor as IPrototypeVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTypename(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public TypenameContext typename() {
		TypenameContext _localctx = new TypenameContext(_ctx, State);
		EnterRule(_localctx, 30, RULE_typename);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 123; Match(IDENTIFIER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public static readonly string[] ruleNames = {
		"pou", "function", "functionblock", "var_ext_section", "var_in_section",
		"var_out_section", "var_in_out_section", "var_decl", "typedecl", "array_def",
		"array_indices", "lower_boundary", "upper_boundary", "name", "returntype",
		"typename"
	};

	private static readonly string[] _LiteralNames = {
	};
	private static readonly string[] _SymbolicNames = {
		null, "ARRAY", "OF", "FUN_START", "FUB_START", "FUN_END", "FUB_END",
		"VAR_IN_START", "VAR_EXT_START", "VAR_OUT_START", "VAR_IN_OUT_START",
		"VAR_END", "R_EDGE", "F_EDGE", "IDENTIFIER", "TEXT", "NUMBER", "TWO_DOTS",
		"WHITESPACE", "NEWLINE", "COLON", "SEMICOLON", "L_BRACKET", "R_BRACKET"
	};
	public static readonly IVocabulary DefaultVocabulary = new Vocabulary(_LiteralNames, _SymbolicNames);

	[NotNull]
	public override IVocabulary Vocabulary
	{
		get
		{
			return DefaultVocabulary;
		}
	}
	public override string GrammarFileName { get { return "Prototype.g4"; } }

	public override string[] RuleNames { get { return ruleNames; } }

	[Obsolete("Use Vocabulary instead.")]
	public static readonly string[] tokenNames = GenerateTokenNames(DefaultVocabulary, _SymbolicNames.Length);

	private static string[] GenerateTokenNames(IVocabulary vocabulary, int length) {
		string[] tokenNames = new string[length];
		for (int i = 0; i < tokenNames.Length; i++) {
			tokenNames[i] = vocabulary.GetLiteralName(i);
			if (tokenNames[i] == null) {
				tokenNames[i] = vocabulary.GetSymbolicName(i);
			}

			if (tokenNames[i] == null) {
				tokenNames[i] = "<INVALID>";
			}
		}

		return tokenNames;
	}

	[Obsolete("Use IRecognizer.Vocabulary instead.")]
	public override string[] TokenNames
	{
		get {
			return tokenNames;
		}
	}

	public override string SerializedAtn { get { return _serializedATN; } }

	public PrototypeParser(ITokenStream input)
		: base(input)
	{
		_interp = new ParserATNSimulator(this,_ATN);
	}
	public static readonly string _serializedATN = "\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\x19\x80\x4\x2\t\x2\x4\x3\t\x3\x4\x4\t\x4\x4\x5\t\x5\x4\x6\t\x6\x4\a\t\a\x4\b\t\b\x4\t\t\t\x4\n\t\n\x4\v\t\v\x4\f\t\f\x4\r\t\r\x4\xE\t\xE\x4\xF\t\xF\x4\x10\t\x10\x4\x11\t\x11\x3\x2\x3\x2\x3\x2\x5\x2&\n\x2\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x5\x3-\n\x3\x3\x3\x3\x3\x3\x4\x3\x4\x3\x4\x5\x4\x34\n\x4\x3\x4\x5\x4\x37\n\x4\x3\x4\x5\x4:\n\x4\x3\x4\x3\x4\x3\x5\x3\x5\a\x5@\n\x5\f\x5\xE\x5\x43\v\x5\x3\x5\x3\x5\x3\x6\x3\x6\a\x6I\n\x6\f\x6\xE\x6L\v\x6\x3\x6\x3\x6\x3\a\x3\a\a\aR\n\a\f\a\xE\aU\v\a\x3\a\x3\a\x3\b\x3\b\a\b[\n\b\f\b\xE\b^\v\b\x3\b\x3\b\x3\t\x3\t\x3\t\x3\t\x3\t\x3\n\x3\n\x5\ni\n\n\x3\v\x3\v\x3\v\x3\v\x3\v\x3\f\x3\f\x3\f\x3\f\x3\f\x3\f\x3\r\x3\r\x3\xE\x3\xE\x3\xF\x3\xF\x3\x10\x3\x10\x3\x11\x3\x11\x3\x11\x2\x2\x2\x12\x2\x2\x4\x2\x6\x2\b\x2\n\x2\f\x2\xE\x2\x10\x2\x12\x2\x14\x2\x16\x2\x18\x2\x1A\x2\x1C\x2\x1E\x2 \x2\x2\x2z\x2%\x3\x2\x2\x2\x4\'\x3\x2\x2\x2\x6\x30\x3\x2\x2\x2\b=\x3\x2\x2\x2\n\x46\x3\x2\x2\x2\fO\x3\x2\x2\x2\xEX\x3\x2\x2\x2\x10\x61\x3\x2\x2\x2\x12h\x3\x2\x2\x2\x14j\x3\x2\x2\x2\x16o\x3\x2\x2\x2\x18u\x3\x2\x2\x2\x1Aw\x3\x2\x2\x2\x1Cy\x3\x2\x2\x2\x1E{\x3\x2\x2\x2 }\x3\x2\x2\x2\"&\x5\x4\x3\x2#&\x5\x6\x4\x2$&\x5\b\x5\x2%\"\x3\x2\x2\x2%#\x3\x2\x2\x2%$\x3\x2\x2\x2&\x3\x3\x2\x2\x2\'(\a\x5\x2\x2()\x5\x1C\xF\x2)*\a\x16\x2\x2*,\x5\x1E\x10\x2+-\x5\n\x6\x2,+\x3\x2\x2\x2,-\x3\x2\x2\x2-.\x3\x2\x2\x2./\a\a\x2\x2/\x5\x3\x2\x2\x2\x30\x31\a\x6\x2\x2\x31\x33\x5\x1C\xF\x2\x32\x34\x5\n\x6\x2\x33\x32\x3\x2\x2\x2\x33\x34\x3\x2\x2\x2\x34\x36\x3\x2\x2\x2\x35\x37\x5\f\a\x2\x36\x35\x3\x2\x2\x2\x36\x37\x3\x2\x2\x2\x37\x39\x3\x2\x2\x2\x38:\x5\xE\b\x2\x39\x38\x3\x2\x2\x2\x39:\x3\x2\x2\x2:;\x3\x2\x2\x2;<\a\b\x2\x2<\a\x3\x2\x2\x2=\x41\a\n\x2\x2>@\x5\x10\t\x2?>\x3\x2\x2\x2@\x43\x3\x2\x2\x2\x41?\x3\x2\x2\x2\x41\x42\x3\x2\x2\x2\x42\x44\x3\x2\x2\x2\x43\x41\x3\x2\x2\x2\x44\x45\a\r\x2\x2\x45\t\x3\x2\x2\x2\x46J\a\t\x2\x2GI\x5\x10\t\x2HG\x3\x2\x2\x2IL\x3\x2\x2\x2JH\x3\x2\x2\x2JK\x3\x2\x2\x2KM\x3\x2\x2\x2LJ\x3\x2\x2\x2MN\a\r\x2\x2N\v\x3\x2\x2\x2OS\a\v\x2\x2PR\x5\x10\t\x2QP\x3\x2\x2\x2RU\x3\x2\x2\x2SQ\x3\x2\x2\x2ST\x3\x2\x2\x2TV\x3\x2\x2\x2US\x3\x2\x2\x2VW\a\r\x2\x2W\r\x3\x2\x2\x2X\\\a\f\x2\x2Y[\x5\x10\t\x2ZY\x3\x2\x2\x2[^\x3\x2\x2\x2\\Z\x3\x2\x2\x2\\]\x3\x2\x2\x2]_\x3\x2\x2\x2^\\\x3\x2\x2\x2_`\a\r\x2\x2`\xF\x3\x2\x2\x2\x61\x62\x5\x1C\xF\x2\x62\x63\a\x16\x2\x2\x63\x64\x5\x12\n\x2\x64\x65\a\x17\x2\x2\x65\x11\x3\x2\x2\x2\x66i\x5 \x11\x2gi\x5\x14\v\x2h\x66\x3\x2\x2\x2hg\x3\x2\x2\x2i\x13\x3\x2\x2\x2jk\a\x3\x2\x2kl\x5\x16\f\x2lm\a\x4\x2\x2mn\x5 \x11\x2n\x15\x3\x2\x2\x2op\a\x18\x2\x2pq\x5\x18\r\x2qr\a\x13\x2\x2rs\x5\x1A\xE\x2st\a\x19\x2\x2t\x17\x3\x2\x2\x2uv\a\x12\x2\x2v\x19\x3\x2\x2\x2wx\a\x12\x2\x2x\x1B\x3\x2\x2\x2yz\a\x10\x2\x2z\x1D\x3\x2\x2\x2{|\a\x10\x2\x2|\x1F\x3\x2\x2\x2}~\a\x10\x2\x2~!\x3\x2\x2\x2\f%,\x33\x36\x39\x41JS\\h";
	public static readonly ATN _ATN = new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
}
} // namespace NsSTEditor
