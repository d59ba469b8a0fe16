/*
 * Gathers small helpers used by the dialogs: binary read/write of rectangles and directions,
 * lookups of product-structure parameters by name or UID, item management for selection controls,
 * check-state conversion, tolerant parsing of XML attribute values, exceptions that record where
 * they were raised, and helpers for 3D operations and document variables. Parameter GUID lookups
 * share one static cache keyed by product-structure object id, so repeated lookups for the same
 * structure and name skip the scheme scan. The selection-control removal methods rebuild the list
 * through the item-array AddItems overload and then reset the selection.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Data;
using System.Text;
using System.IO;
using System.Globalization;
namespace Dialogs
{
public static class BinaryExtensions
{
/// <summary>
/// Writes four doubles in the order Left, Top, Right, Bottom; ReadRectangle must consume them in
/// this same order.
/// </summary>
public static void WriteRectangle(this System.IO.BinaryWriter w, TFlex.Drawing.Rectangle rect)
{
w.Write(rect.Left);
w.Write(rect.Top);
w.Write(rect.Right);
w.Write(rect.Bottom);
}

/// <summary>
/// Writes X, Y, Z as three doubles, the layout ReadDirection reads back.
/// </summary>
public static void WriteDirection(this System.IO.BinaryWriter w, TFlex.Model.Model3D.Geometry.Direction dir)
{
w.Write(dir.X);
w.Write(dir.Y);
w.Write(dir.Z);
}

/// <summary>
/// Reads the four doubles in the order WriteRectangle writes them before passing them to the
/// Rectangle constructor.
/// </summary>
public static TFlex.Drawing.Rectangle ReadRectangle(this System.IO.BinaryReader r)
{
double x = r.ReadDouble();
double y = r.ReadDouble();
double width = r.ReadDouble();
double height = r.ReadDouble();
return new TFlex.Drawing.Rectangle(x, height, width, y);
}
public static TFlex.Model.Model3D.Geometry.Direction ReadDirection(this System.IO.BinaryReader r)
{
double x = r.ReadDouble();
double y = r.ReadDouble();
double z = r.ReadDouble();
return new TFlex.Model.Model3D.Geometry.Direction(x, y, z);
}
public static void WriteData(this System.IO.BinaryWriter b, App.Fragments.FragmentBase data)
{
data.LoadFromStream(b.BaseStream);
}
public static App.Fragments.FragmentBase ReadData(this System.IO.BinaryReader r)
{
// Delegates to FragmentBase.ReadFromReader, which consumes the reader's stream from its current
// position.
App.Fragments.FragmentBase data = App.Fragments.FragmentBase.ReadFromReader(r);
return data;
}
}
public static class ProductStructureExtensions
{
/// <summary>
/// Looks up the cache entry for this structure's ObjectId and creates one on first use. A hit on
/// the exact name returns the cached GUID; otherwise the scheme is scanned. Only found GUIDs are
/// stored, so an unknown name returns Guid.Empty and is rescanned on every call.
/// </summary>
public static Guid GetParameterGuid(this TFlex.Model.ProductStructure ps,string parName)
{
ParameterGuidCache psT = null;
Guid guid = Guid.Empty;
psT = parameterCache.Find(delegate(ParameterGuidCache entry) { return (TFlex.Model.ObjectId)entry.ObjectId() == ps.ObjectId; });
if (psT == null)
{
psT = new ParameterGuidCache((uint)ps.ObjectId);
parameterCache.Add(psT);
}
// The cache key is the name exactly as passed, while the scheme scan ignores case and surrounding
// spaces. So "Mass" and " mass" get separate entries that map to the same GUID.
if (psT.ParameterGuids().ContainsKey(parName))
{
guid = psT.ParameterGuids()[parName];
}
else
{
Guid? nullableGuid = ps.FindParameterGuid(parName);
if (nullableGuid != null)
{
psT.ParameterGuids().Add(parName,(Guid) nullableGuid);
guid = (Guid) nullableGuid;
}
}

return guid;
}

/// <summary>
/// Returns the ValueType of the first scheme parameter whose trimmed, lower-cased name matches. If
/// none matches, it returns the enum's default value.
/// </summary>
public static TFlex.Model.Data.ProductStructure.BomValueType GetParameterValueType(this TFlex.Model.ProductStructure ps, string parName)
{
ParameterGuidCache psT = null;
var valueType = default(TFlex.Model.Data.ProductStructure.BomValueType);
psT = parameterCache.Find(delegate (ParameterGuidCache entry) { return (TFlex.Model.ObjectId)entry.ObjectId() == ps.ObjectId; });
if (psT == null)
{
psT = new ParameterGuidCache((uint)ps.ObjectId);
parameterCache.Add(psT);
}

foreach (var par in ps.GetScheme().Parameters)
{
if (par.Name.ToLower().Trim() == parName.ToLower().Trim())
{
valueType = par.ValueType;
break;
}
}

return valueType;
}
/// <summary>
/// Returns the UID of the first scheme parameter matching by trimmed, case-insensitive name, or
/// null when none matches. GetParameterGuid relies on the null to decide whether to cache.
/// </summary>
private static Guid? FindParameterGuid(this TFlex.Model.ProductStructure ps, string parName)
{
	Guid? guid = null;

	foreach (var par in ps.GetScheme().Parameters)
	{
		if (par.Name.ToLower().Trim() == parName.ToLower().Trim())
		{
			guid = par.UID;
			return guid;
		}
	}

	return guid;
}


/// <summary>
/// Matches by exact UID and returns an empty string when no parameter has that id.
/// </summary>
internal static string GetParameterName(this TFlex.Model.ProductStructure ps, Guid id)
{
	var name = string.Empty;

	foreach (var par in ps.GetScheme().Parameters)
	{
		if (par.UID == id)
		{
			name = par.Name;
			break;
		}
	}

	return name;
}
/// <summary>
/// Shared by every ProductStructure instance and holds one entry per distinct ObjectId. Nothing in
/// this class removes entries.
/// </summary>
private static List<ParameterGuidCache> parameterCache = new List<ParameterGuidCache>();
}
public static class SelectControlExtensions
{
/// <summary>
/// Selects the first item whose Text equals the argument exactly (case-sensitive). If no item
/// matches, the selection is left unchanged.
/// </summary>
public static void SelectItemByText(this TFlex.Dialogs.SelectControl comboBox, string item)
{
int i = 0;
foreach (TFlex.Dialogs.SelectControlItem item2 in comboBox.Items)
{
if (item2.Text == item)
{
item2.Select();
return;
}
i++;
}
}
/// <summary>
/// Same as SelectItemByText but compares Id; the first match wins.
/// </summary>
public static void SelectItemById(this TFlex.Dialogs.SelectControl comboBox, string item)
{
int i = 0;
foreach (TFlex.Dialogs.SelectControlItem item2 in comboBox.Items)
{
if (item2.Id == item)
{
item2.Select();
return;
}
i++;
}
}
/// <summary>
/// Removes every item with matching Text, not just the first. It copies the items, clears the
/// control, re-adds the survivors in their original order and moves the selection to index 0.
/// </summary>
public static void RemoveItemByText(this TFlex.Dialogs.SelectControl comboBox, string item)
{
List<TFlex.Dialogs.SelectControlItem> calindeItems = new List<TFlex.Dialogs.SelectControlItem>();
calindeItems.AddRange(comboBox.Items);
List<TFlex.Dialogs.SelectControlItem> usesItems = new List<TFlex.Dialogs.SelectControlItem>();
for (int i = 0; i < calindeItems.Count; i++)
{
if (calindeItems[i].Text != item)
{
usesItems.Add(calindeItems[i]);
}
}
comboBox.Items.Clear();
comboBox.AddItems(usesItems.ToArray());
comboBox.SelectedIndex = 0;
}
public static void RemoveItemById(this TFlex.Dialogs.SelectControl comboBox, string item)
{
List<TFlex.Dialogs.SelectControlItem> calindeItems = new List<TFlex.Dialogs.SelectControlItem>();
calindeItems.AddRange(comboBox.Items);
List<TFlex.Dialogs.SelectControlItem> usesItems = new List<TFlex.Dialogs.SelectControlItem>();
for (int i = 0; i < calindeItems.Count; i++)
{
if (calindeItems[i].Id != item)
{
// The kept items are re-added as the same objects, so their Ids are preserved.
usesItems.Add(calindeItems[i]);
}
}
comboBox.Items.Clear();
comboBox.AddItems(usesItems.ToArray());
comboBox.SelectedIndex = 0;
}
/// <summary>
/// Exact, case-sensitive Text comparison; returns false for an empty control.
/// </summary>
public static bool ContainsText(this TFlex.Dialogs.SelectControl comboBox, string item)
{
bool exist = false;
foreach (TFlex.Dialogs.SelectControlItem item2 in comboBox.Items)
{
if (item2.Text == item)
{
exist = true;
break;
}
}
return exist;
}
public static bool ContainsId(this TFlex.Dialogs.SelectControl comboBox, string item)
{
bool exist = false;
foreach (TFlex.Dialogs.SelectControlItem item2 in comboBox.Items)
{
if (item2.Id == item)
{
exist = true;
break;
}
}
return exist;
}
/// <summary>
/// Gives each new item an Id equal to its position as text, counting on from the current item
/// count. Example: with 3 existing items, adding {"a","b"} creates Ids "3" and "4".
/// </summary>
public static void AddItems(this TFlex.Dialogs.SelectControl comboBox, string[] items)
{
int i = comboBox.Items.Count;
foreach (string item in items)
{
comboBox.Items.Add(new TFlex.Dialogs.SelectControlItem(i.ToString(), item));
i++;
}
}
/// <summary>
/// Appends the given item objects unchanged, keeping their own Ids; the remove methods depend on
/// this to preserve Ids.
/// </summary>
public static void AddItems(this TFlex.Dialogs.SelectControl comboBox, TFlex.Dialogs.SelectControlItem[] items)
{
int i = comboBox.Items.Count;
foreach (TFlex.Dialogs.SelectControlItem item in items)
{
comboBox.Items.Add(item);
i++;
}
}
}
public static class CheckStateExtensions
{
/// <summary>
/// Checked and Unchecked map directly, and every other value becomes Indeterminate. The reverse
/// overload below follows the same rule.
/// </summary>
public static System.Windows.Forms.CheckState ToDialogState(this TFlex.Dialogs.CheckState a)
{
switch (a)
{
case TFlex.Dialogs.CheckState.Checked:
return System.Windows.Forms.CheckState.Checked;

case TFlex.Dialogs.CheckState.Unchecked:
return System.Windows.Forms.CheckState.Unchecked;

default:
return System.Windows.Forms.CheckState.Indeterminate;
}

}
public static TFlex.Dialogs.CheckState ToDialogState(this System.Windows.Forms.CheckState a)
{
switch (a)
{
case System.Windows.Forms.CheckState.Unchecked:
return TFlex.Dialogs.CheckState.Unchecked;

case System.Windows.Forms.CheckState.Checked:
return TFlex.Dialogs.CheckState.Checked;

default:
return TFlex.Dialogs.CheckState.Indeterminate;
}

}
}
public static class XmlAttributeExtensions
{
/// <summary>
/// Returns 0 when the value is empty or fails to parse. The value first has one resource string
/// replaced by another, then is parsed with NumberStyles.Any under invariant culture. For text the
/// substitution leaves alone, "1,234" gives 1234 and "12.0" gives 12, but "12.5" fails as an int
/// and yields 0.
/// </summary>
public static int ToInt(this System.Xml.XmlAttribute a)
{
int result = 0;

if(!string.IsNullOrEmpty(a.Value))
{
	int res = 0;
	if (int.TryParse(a.Value.Replace(Localization2.ResourceStrings.adm(), Localization2.ResourceStrings.yK()), System.Globalization.NumberStyles.Any,CultureInfo.InvariantCulture,out res))
		result = res;



}

return result;
}
/// <summary>
/// Same flow as ToInt but parses a double, so for text the substitution leaves alone "1,234.5"
/// becomes 1234.5. Unparseable or empty input gives 0.
/// </summary>
public static double ToDouble(this System.Xml.XmlAttribute a)
{
double result = 0;

if(!string.IsNullOrEmpty(a.Value))
{
double res = 0;
if (double.TryParse(a.Value.Replace(Localization2.ResourceStrings.adm(), Localization2.ResourceStrings.yK()), System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out res))
result = res;
}

return result; 
}
/// <summary>
/// The trimmed value is checked against two resource strings first, meaning false and true
/// respectively. Anything else goes to bool.TryParse, and unrecognised text yields false.
/// </summary>
public static bool ToBool(this System.Xml.XmlAttribute a)
{
bool result = false;

if(!string.IsNullOrEmpty(a.Value))
{
	if (a.Value.Trim() == Localization2.ResourceStrings.xu())
		result = false;
	else if(a.Value.Trim() == Localization2.ResourceStrings.xV())
		result = true;
	else
	{
	bool res = false;
	if (bool.TryParse(a.Value, out res))
		result = res;

	}

}


return result; 
}

}
/// <summary>
/// Holds the parameter-name-to-GUID map for one product structure, identified by its object id. The
/// dictionary uses default string comparison, so keys are case-sensitive.
/// </summary>
class ParameterGuidCache
{
private readonly System.UInt32 objectId;
private Dictionary<string, Guid> parameterGuids;
public System.UInt32 ObjectId()
{
return objectId;
}

public Dictionary<string, Guid> ParameterGuids()
{
return parameterGuids;
}

private void SetParameterGuids(Dictionary<string, Guid> value)
{
parameterGuids = value;
}

public ParameterGuidCache(System.UInt32 objectId)
{
    // The dictionary is created here, so ParameterGuids() is never null for a constructed
    // instance.
    this.SetParameterGuids(new Dictionary<string,Guid>());
    this.objectId = objectId;
}

}
public class DiagnosticException : Exception
{
#region Поля
/// <summary>
/// Сообщение, которое несет в себе исключительная ситуация
/// </summary>
private string exceptionMessage = Localization2.ResourceStrings.CachedText004();
#endregion

#region Свойства
/// <summary>
/// Сообщение, которое несет в себе исключительная ситуация
/// </summary>
public override string Message
{
get
{
return exceptionMessage;
}
}
#endregion

#region Конструкторы
/// <summary>
/// Создание нового экземпляра исключения
/// </summary>
/// <param name="message">Сообщение, которое несет в себе исключительная ситуация</param>
public DiagnosticException(string message,
[System.Runtime.CompilerServices.CallerLineNumberAttribute] int lineNumber = 0,
[System.Runtime.CompilerServices.CallerMemberName] String memberName = "",
[System.Runtime.CompilerServices.CallerFilePath] String filePath = "")
{
// Builds the text returned by Message: a framing line, then line number, member name, file path
// and the caller's message, then the framing line again. When the caller omits them, C# fills
// lineNumber, memberName and filePath from the call site.
StringBuilder sb = new StringBuilder();
sb.AppendLine(Localization2.ResourceStrings.aJf());
sb.AppendLine(Localization2.ResourceStrings.aJG() + lineNumber.ToString());
sb.AppendLine(Localization2.ResourceStrings.aJg() + memberName);
sb.AppendLine(Localization2.ResourceStrings.aJH() + filePath);
sb.AppendLine(Localization2.ResourceStrings.aJh() + message);
sb.AppendLine(Localization2.ResourceStrings.aJf());

exceptionMessage = sb.ToString();
}

#endregion
}
}

namespace Fragments
{
/// <summary>
/// Forwards its own caller-info parameters to the base. As a result, the recorded location is the
/// code that constructs InputException, not this constructor.
/// </summary>
public class InputException : Dialogs.DiagnosticException
{
#region Конструкторы
/// <summary>
/// Создание нового экземпляра исключения без дополнительных данных
/// </summary>
/// <param name="message">Сообщение, которое несет в себе исключительная ситуация</param>
public InputException(string message,
[System.Runtime.CompilerServices.CallerLineNumberAttribute] int lineNumber = 0,
[System.Runtime.CompilerServices.CallerMemberName] String memberName = "",
[System.Runtime.CompilerServices.CallerFilePath] String filePath = "")
:
base(message, lineNumber, memberName, filePath) { }

#endregion
}
}
namespace Fragments
{

/// <summary>
/// Forwards caller-info parameters like InputException, so the reported location is the throw site.
/// </summary>
public class StateException : Dialogs.DiagnosticException
{
#region Конструкторы
/// <summary>
/// Создание нового экземпляра исключения без дополнительных данных
/// </summary>
/// <param name="message">Сообщение, которое несет в себе исключительная ситуация</param>
public StateException(string message,
[System.Runtime.CompilerServices.CallerLineNumberAttribute] int lineNumber = 0,
[System.Runtime.CompilerServices.CallerMemberName] String memberName = "",
[System.Runtime.CompilerServices.CallerFilePath] String filePath = "")
:
base(message, lineNumber, memberName, filePath) { }
#endregion
}
}
namespace Dialogs
{
public class OperationHolder 
{
private TFlex.Model.Model3D.Operation currentOperation;
public TFlex.Model.Model3D.Operation CurrentOperation()
{ return currentOperation; }
public void SetCurrentOperation(TFlex.Model.Model3D.Operation value)
{ currentOperation = value; }
/// <summary>
/// Prefers the current operation's TopOperation, falls back to the current operation itself, and
/// returns null when nothing is set.
/// </summary>
public TFlex.Model.Model3D.Operation GetRootOperation()
{if (currentOperation != null && currentOperation.TopOperation != null)
        return currentOperation.TopOperation;
    else if (currentOperation != null)
    {
        return currentOperation;
    }
    return null;}
/// <summary>
/// Adds the root operation to the result unless ids already holds an operation whose ObjectId
/// matches the current or root operation. For an ArrayOperation, its sub-operations go into the
/// result when IncludeBase is false. When IncludeBase is true, they are appended to the caller's
/// ids list instead, so the passed list is modified.
/// </summary>
public List<TFlex.Model.Model3D.Operation> CollectOperations(List<TFlex.Model.Model3D.Operation> ids)
{List<TFlex.Model.Model3D.Operation> result = new List<TFlex.Model.Model3D.Operation>();

    if (ids.Find(MatchesCurrent) == null )
        result.Add(GetRootOperation());

    if (currentOperation is TFlex.Model.Model3D.ArrayOperation)
    {
        var arrOp = (currentOperation is TFlex.Model.Model3D.ArrayOperation ? currentOperation : null) as TFlex.Model.Model3D.ArrayOperation;
        if (!arrOp.IncludeBase)
        {
            foreach (var op in arrOp.Operations)
            {
                if (op is TFlex.Model.Model3D.Operation)
                    result.Add((op is TFlex.Model.Model3D.Operation ? op : null) as TFlex.Model.Model3D.Operation);
            }
        }
        else
        {
            foreach (var op in arrOp.Operations)
            {
                if (op is TFlex.Model.Model3D.Operation)
                    ids.Add((op is TFlex.Model.Model3D.Operation ? op : null) as TFlex.Model.Model3D.Operation);
            }
        }
    }

    return result;
}

/// <summary>
/// Compares by ObjectId against both the current and the root operation. A list holding either one
/// therefore counts as already containing the current operation.
/// </summary>
private bool MatchesCurrent(TFlex.Model.Model3D.Operation op)
{
    return op.ObjectId == currentOperation.ObjectId || op.ObjectId == GetRootOperation().ObjectId;
}

}

	public class VariableUpdater
	{
    /// <summary>
    /// Sets RealValue on the first variable whose Name matches exactly. A null document or a name
    /// with no match leaves the document unchanged.
    /// </summary>
    public void SetVariableValue(TFlex.Model.Document doc, string varName, double varValue)
    {
        if (doc == null)
            return;
        foreach (var variable in doc.GetVariables())
        {
            if (variable.Name == varName)
            {
                variable.RealValue = varValue;
                break;
            }
        }
    }

    }
}
