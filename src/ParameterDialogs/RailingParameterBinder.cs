/*
 * Builds a fourteen-row parameter table for the railing dialog and keeps, for each row, the
 * Parameter it edits and the element the binder returns for it. The constructor creates fourteen
 * Parameters starting at 0.0. It hands each one, with two label strings and a named value, to the
 * value binder and collects the rows into one ControlGroup, then applies the mode. Callers reach
 * the table, the Parameters and the returned elements through plain getters. These return the same
 * instances for the object's whole life, because the Parameters are readonly and the element
 * fields are assigned only in the constructor.
 */
using System.Runtime.CompilerServices;
using A;
using a;
using App.Text.Railings;
using TFlex.Model;

namespace ParameterDialogs;
using Resources2 = Localization.Resources2;

public class RailingParameterBinder
{
	/// <summary>
	/// The binder that builds every row and later receives the mode adjustments; it is kept so
	/// ApplyMode can reach it after construction.
	/// </summary>
	private readonly ValueBinder valueBinder;

	/// <summary>
	/// Fixed at construction; only Compact changes anything in ApplyMode.
	/// </summary>
	private readonly RailingDialogMode mode;
	/// <summary>
	/// Created with 14 as its third argument, the same as the number of rows added right after.
	/// </summary>
	private readonly ControlGroup parameterTable;
	/// <summary>
	/// Each slot is filled by the out argument of its row's valueBinder.A call, and slot N pairs
	/// with parameterN; all slots stay null until that call returns.
	/// </summary>
	private BindableElement resultSlot01;
	private BindableElement resultSlot02;
	private BindableElement resultSlot03;
	private BindableElement resultSlot04;
	private BindableElement resultSlot05;
	private BindableElement resultSlot06;
	private BindableElement resultSlot07;
	private BindableElement resultSlot08;
	private BindableElement resultSlot09;
	private BindableElement resultSlot10;
	private BindableElement resultSlot11;
	private BindableElement resultSlot12;
	private BindableElement resultSlot13;
	private BindableElement resultSlot14;
	/// <summary>
	/// Every parameter starts at 0.0 and is readonly, so the field always refers to the instance
	/// given to its row.
	/// </summary>
	private readonly Parameter parameter01 = new Parameter(0.0);

	private readonly Parameter parameter02 = new Parameter(0.0);

	private readonly Parameter parameter03 = new Parameter(0.0);

	private readonly Parameter parameter04 = new Parameter(0.0);

	private readonly Parameter parameter05 = new Parameter(0.0);

	private readonly Parameter parameter06 = new Parameter(0.0);

	private readonly Parameter parameter07 = new Parameter(0.0);

	private readonly Parameter parameter08 = new Parameter(0.0);

	private readonly Parameter parameter09 = new Parameter(0.0);

	private readonly Parameter parameter10 = new Parameter(0.0);

	private readonly Parameter parameter11 = new Parameter(0.0);

	private readonly Parameter parameter12 = new Parameter(0.0);

	private readonly Parameter parameter13 = new Parameter(0.0);

	private readonly Parameter parameter14 = new Parameter(0.0);

	public RailingParameterBinder(ValueBinder valueBinder, RailingDialogMode mode)
	{
		this.valueBinder = valueBinder;
		this.mode = mode;
		parameterTable = new ControlGroup(new ControlFactory(), ValueBinder.A(), 14, ValueBinder.b());
		// Rows are listed in slot order, one to fourteen. Each call takes two label strings, the
		// Parameter and a NamedValue, and writes its result into the matching slot. Rows 12 to 14
		// pass an empty first label, and rows 13 and 14 also pass an empty named value.
		parameterTable.A(new BindingRow[] { this.valueBinder.A(Resources2.B(), Resources2.ET(), parameter01, new NamedValue(StringTable.GetString454()), out resultSlot01), this.valueBinder.A(Resources2.aW(), Resources2.b(), parameter02, new NamedValue(StringTable.GetString455()), out resultSlot02), this.valueBinder.A(Resources2.BV(), Resources2.eQ(), parameter03, new NamedValue(StringTable.GetString456()), out resultSlot03), this.valueBinder.A(Resources2.CU(), Resources2.EJ(), parameter04, new NamedValue(StringTable.GetString34()), out resultSlot04), this.valueBinder.A(Resources2.cT(), Resources2.Ej(), parameter05, new NamedValue(StringTable.GetString457()), out resultSlot05), this.valueBinder.A(Resources2.DB(), Resources2.em(), parameter06, new NamedValue(StringTable.GetString458()), out resultSlot06), this.valueBinder.A(Resources2.dJ(), Resources2.Ex(), parameter07, new NamedValue(StringTable.GetString459()), out resultSlot07), this.valueBinder.A(Resources2.FM(), Resources2.eD(), parameter08, new NamedValue(StringTable.GetString30()), out resultSlot08), this.valueBinder.A(Resources2.Ge(), Resources2.EK(), parameter09, new NamedValue(StringTable.GetString460()), out resultSlot09), this.valueBinder.A(Resources2.gn(), Resources2.eR(), parameter10, new NamedValue(StringTable.GetString461()), out resultSlot10), this.valueBinder.A(Resources2.gV(), Resources2.eG(), parameter11, new NamedValue(StringTable.GetString462()), out resultSlot11), this.valueBinder.A(string.Empty, Resources2.eg(), parameter12, new NamedValue(StringTable.GetString463()), out resultSlot12), this.valueBinder.A(string.Empty, Resources2.Ed(), parameter13, new NamedValue(string.Empty), out resultSlot13), this.valueBinder.A(string.Empty, Resources2.aN(), parameter14, new NamedValue(string.Empty), out resultSlot14) });
		// Must come after the row array is built, because before that the slots ApplyMode passes
		// on are still null.
		ApplyMode();
	}

	private void ApplyMode()
	{
		// In Compact mode, slots 04, 05, 06, 08 and 13 are each passed to valueBinder.A with
		// false; every other mode leaves all fourteen rows as built.
		if (mode == RailingDialogMode.Compact)
		{
			valueBinder.A(resultSlot04, false);
			valueBinder.A(resultSlot05, false);
			valueBinder.A(resultSlot06, false);
			valueBinder.A(resultSlot08, false);
			valueBinder.A(resultSlot13, false);
		}
	}

	[SpecialName]
	public ControlGroup GetParameterTable()
	{
		// Returns the same group for the object's whole life, with any mode adjustments already
		// applied by the constructor.
		return parameterTable;
	}

	[SpecialName]
	public Parameter GetParameter01()
	{
		// Each parameter getter returns the readonly instance given to the matching row, which
		// holds 0.0 until something changes it.
		return parameter01;
	}

	[SpecialName]
	public Parameter GetParameter02()
	{
		return parameter02;
	}

	[SpecialName]
	public Parameter GetParameter03()
	{
		return parameter03;
	}

	[SpecialName]
	public Parameter GetParameter04()
	{
		return parameter04;
	}

	[SpecialName]
	public Parameter GetParameter05()
	{
		return parameter05;
	}

	[SpecialName]
	public Parameter GetParameter06()
	{
		return parameter06;
	}

	[SpecialName]
	public Parameter GetParameter07()
	{
		return parameter07;
	}

	[SpecialName]
	public Parameter GetParameter08()
	{
		return parameter08;
	}

	[SpecialName]
	public Parameter GetParameter09()
	{
		return parameter09;
	}

	[SpecialName]
	public Parameter GetParameter10()
	{
		return parameter10;
	}

	[SpecialName]
	public Parameter GetParameter11()
	{
		return parameter11;
	}

	[SpecialName]
	public Parameter GetParameter12()
	{
		return parameter12;
	}

	[SpecialName]
	public Parameter GetParameter13()
	{
		return parameter13;
	}

	[SpecialName]
	public Parameter GetParameter14()
	{
		// Last of the fourteen; it pairs with the row whose first label and named value are both
		// empty.
		return parameter14;
	}

	[SpecialName]
	public BindableElement GetResultSlot01()
	{
		// Slot getters return the element the binder wrote for each row during construction; slots
		// 04, 05, 06, 08 and 13 are the ones ApplyMode adjusts in Compact mode.
		return resultSlot01;
	}

	[SpecialName]
	public BindableElement GetResultSlot02()
	{
		return resultSlot02;
	}

	[SpecialName]
	public BindableElement GetResultSlot03()
	{
		return resultSlot03;
	}

	[SpecialName]
	public BindableElement GetResultSlot04()
	{
		return resultSlot04;
	}

	[SpecialName]
	public BindableElement GetResultSlot05()
	{
		return resultSlot05;
	}

	[SpecialName]
	public BindableElement GetResultSlot06()
	{
		return resultSlot06;
	}

	[SpecialName]
	public BindableElement GetResultSlot07()
	{
		return resultSlot07;
	}

	[SpecialName]
	public BindableElement GetResultSlot08()
	{
		return resultSlot08;
	}

	[SpecialName]
	public BindableElement GetResultSlot09()
	{
		return resultSlot09;
	}

	[SpecialName]
	public BindableElement GetResultSlot10()
	{
		return resultSlot10;
	}

	[SpecialName]
	public BindableElement GetResultSlot11()
	{
		return resultSlot11;
	}

	[SpecialName]
	public BindableElement GetResultSlot12()
	{
		return resultSlot12;
	}

	[SpecialName]
	public BindableElement GetResultSlot13()
	{
		return resultSlot13;
	}

	[SpecialName]
	public BindableElement GetResultSlot14()
	{
		// Slot 14 belongs to parameter14's row and is not among the Compact-mode adjustments.
		return resultSlot14;
	}
}
