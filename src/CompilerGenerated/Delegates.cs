// The delegate types the compiled code calls through. The adapters' names are the same types as
// the names their callers pass: one type each, joined by an alias.
global using CompilerGenerated;
global using SignalHandler = CompilerGenerated.VoidAction;
global using IntSink = CompilerGenerated.IntToIntFunc;
global using IntSource = CompilerGenerated.DoubleGetter;
global using ValueSource = CompilerGenerated.FloatGetter;
global using CivObjHandler = CompilerGenerated.CivObjAction;

namespace CompilerGenerated {
	public delegate string TextGetter();
	public delegate bool BoolGetter();
	public delegate int IntGetter();
	public delegate float FloatGetter();
	public delegate double DoubleGetter();
	public delegate int IntToIntFunc(int value);
	public delegate void ButtonClickHandler(int index);
	public delegate void VoidAction();
	public delegate string QuantityNameGetter(int amount);
	public delegate bool CivObjPredicate(CivObj obj);
	public delegate void CivObjAction(CivObj obj);
	public delegate void CivObjListener(CivObj obj);
	public delegate void ValueSink(object value);
	public delegate int CrewMemberComparer(CrewMember x, CrewMember y);
	public delegate int OnlinePlayerComparer(OnlinePlayer x, OnlinePlayer y);
}
