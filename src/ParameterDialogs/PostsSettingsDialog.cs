/*
 * Builds a railing-posts settings panel: a mode selector, a preview, a template selector, a
 * fixed-post select and a grid of parameter rows, all framed inside RootGrid. The constructor
 * builds the controls, gathers the custom-mode ones, shows them only when model.aYa is Custom, and
 * then hooks the mode and template events. Choosing a template opens its document, merges its user
 * variables with those already stored on the model, and rebuilds the parameter rows and the
 * preview. RefreshFromModel pushes model state back into the controls with isUpdating set, so that
 * Changed and ControlChanged are not raised for programmatic updates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using A;
using a;
using App.Naming;
using App.Text.Railings;
using I;
using J;
using m;
using TFlex.Dialogs;
using TFlex.Model;
using WELBETOR.RalreRio.Plugins.Railings.Controls.CustomPosts;
using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.PostsTab;

namespace ParameterDialogs;

public class PostsSettingsDialog
{
    private const string UserParameterGroupName = "Benutzerparameter";
    private GridControl rootGrid;
    private BendDescriptor model;
    private readonly c.ApplicationContext documentServices;
    /// <summary>
    /// Set while RefreshFromModel runs. OnChanged, OnControlChanged, OnModeChanged,
    /// OnFixedPostSelected and OnParameterValueChanged all return early while it is true.
    /// </summary>
    private bool isUpdating;
    private PreviewHost preview;
    private SelectPostsModeControl postsModeControl;
    private NativeControl postsModeHost;
    private TemplateSelectorControl templateSelector;
    private NativeControl templateSelectorHost;
    private SelectControl fixedPostSelect;
    private StaticTextControl fixedPostLabel;
    private StaticTextControl previewLabel;
    /// <summary>
    /// The six controls that SetControlsVisible toggles. postsModeHost is not in the list, so the
    /// mode selector stays visible in every mode.
    /// </summary>
    private List<BaseControl> customModeControls;
    /// <summary>
    /// Path the current preview was built from. OnTemplateSelected compares it with the new path to
    /// choose between rebuilding the preview and only refreshing it.
    /// </summary>
    private string previewPath;
    private GridControl contentGrid;
    private GridControl previewGrid;
    private GridControl parametersGrid;
    /// <summary>
    /// Replaced by each BuildParameterRows call. OnTextChanged looks rows up in its aX map, so it
    /// must be the binder that built the rows currently shown.
    /// </summary>
    private ValueBinder valueBinder;
    private readonly IPathProvider pathProvider;
    private ControlGroup parameterGroup;

    public GridControl RootGrid
    {
        get => rootGrid;
        set => rootGrid = value;
    }

    public BendDescriptor? Model
    {
        get => model;
        set => model = value;
    }

    public event EventHandler? Changed;

    public event EventHandler? ControlChanged;

    /// <summary>
    /// The order matters. CreateControls fills the fields that CollectCustomModeControls puts in
    /// its list, SetControlsVisible walks that list, and SubscribeEvents needs postsModeControl and
    /// templateSelector. a must not be null, because CreateControls reads model.aYa.
    /// </summary>
    public PostsSettingsDialog(BendDescriptor? a, c.ApplicationContext jc)
    {
        model = a;
        documentServices = jc;
        previewPath = StringTable.GetString0();
        pathProvider = jc.A<IPathProvider>();
        CreateControls();
        CollectCustomModeControls();
        SetControlsVisible(model.aYa == Gui.BendKind.Custom);
        SubscribeEvents();
    }

    /// <summary>
    /// Raises Changed with o as sender, except during a refresh.
    /// </summary>
    private void OnChanged(object o)
    {
        if (isUpdating)
        {
            return;
        }

        Changed?.Invoke(o, new EventArgs());
    }

    private void OnControlChanged(BaseControl baseControl)
    {
        if (isUpdating)
        {
            return;
        }

        ControlChanged?.Invoke(baseControl, new EventArgs());
    }

    private void CollectCustomModeControls()
    {
        customModeControls = new List<BaseControl>(6)
        {
            previewGrid,
            templateSelectorHost,
            fixedPostSelect,
            fixedPostLabel,
            previewLabel,
            parametersGrid
        };
    }

    /// <summary>
    /// Saves the earlier isUpdating value and restores it at the end rather than writing false. A
    /// call made while a refresh is already running therefore leaves the flag set for its caller.
    /// </summary>
    public void RefreshFromModel()
    {
        bool wasUpdating = isUpdating;
        isUpdating = true;

        // When model.aYc is false, Standard is forced on both the control and model.aYa, so the
        // Custom branch below is skipped.
        if (model.aYc)
        {
            postsModeControl.A(model.aYa);
        }
        else
        {
            postsModeControl.A(Gui.BendKind.Standard);
            model.aYa = Gui.BendKind.Standard;
        }

        bool flag1 = model.aYa == Gui.BendKind.Custom;
        SetControlsVisible(flag1);

        if (flag1)
        {
            // The template path is pushed to the selector only when model.aYB is non-empty and
            // templateSelector.B() is not null.
            if (!string.IsNullOrEmpty(model.aYB))
            {
                if (templateSelector?.B() != null)
                {
                    templateSelector.B().FilePath = model.aYB;
                }
            }
            
            UpdatePreview();

            // With model.aYD set, the fixed-post item is chosen by matching its Tag to the file
            // name of model.aYB without its extension, for example "Post1" for a path ending
            // "Post1.grb". Without aYD, index -1 clears the selection.
            if (model.aYD)
            {
                if (model.aYB != GetSelectedTemplatePath())
                {
                    fixedPostSelect.SelectedItem = DialogControls.FindItemByTag(fixedPostSelect.Items, Path.GetFileNameWithoutExtension(model.aYB));
                }
            }
            else
            {
                fixedPostSelect.SelectedIndex = -1;
            }
        }
        
        isUpdating = wasUpdating;
    }

    private void SubscribeEvents()
    {
        postsModeControl.Cxm += OnModeChanged;
        templateSelector.cgz += OnTemplateSelected;
    }

    /// <summary>
    /// Copies the selector's path into model.aYB and sets aYD. The linked document is reloaded only
    /// when that path really changed. It then clears aYe and raises Changed.
    /// </summary>
    private void OnFixedPostSelected(object baseControl, SelectControlItemChangedEventArgs selectControlItemChangedEventArgs)
    {
        if (isUpdating || fixedPostSelect.SelectedItem == null)
        {
            return;
        }

        string path = model.aYB;
        model.aYB = GetSelectedTemplatePath();
        model.aYD = true;
        
        if (path != model.aYB)
        {
            ReloadLinkedDocument();
        }
        
        model.aYe = false;
        OnChanged(fixedPostSelect);
    }

    private void ReloadLinkedDocument()
    {
        App.Fragments.BendLineBuilder.ReadLinkedDocument(model);
    }

    /// <summary>
    /// Merges the chosen document's variables with those already stored on the model, and stored
    /// values win. For example, stored {A:1, B:2} and document {B:5, C:7} have different key sets,
    /// so a warning is shown, and the result is {A:1, B:2, C:7}.
    /// </summary>
    private void OnTemplateSelected(object o, string absolutePostPath)
    {
        bool succeeded = false;
        Dictionary<string, object>? vars = null;

        try
        {
            // The finally block still runs after this return, so the rows and the preview are
            // rebuilt for an empty path.
            if (string.IsNullOrWhiteSpace(absolutePostPath) || !File.Exists(absolutePostPath))
            {
                MessageBox.Show(Railings.ResourceStrings.TextEight, Localization.Resources2.QL(), MessageBoxButton.OK);
                return;
            }

            using DocumentHandle handle = new DocumentHandle(absolutePostPath);
            Document document = TFlex.Application.OpenDocument(handle.GetPath(), false, true);

            // Keeps the variables of one group that are neither Visible nor Hidden. Text variables
            // keep their TextValue and the rest are wrapped as a Parameter of their RealValue. A
            // duplicate name makes ToDictionary throw, which the catch below reports.
            Dictionary<string, object> documentVariables = document.GetVariables().Where((v => (v.GroupName == StringTable.GetString896() && !v.Visible
                                                                             && !v.Hidden)))
                .ToDictionary((v => v.Name), v => v.IsText ? (object)v.TextValue : new Parameter(v.RealValue));

            // A null result from model.B() is treated as an empty set.
            var storedVariables = (Dictionary<string, object>?)model.B() ?? new Dictionary<string, object>();

            if (storedVariables.Count == 0)
            {
                vars = documentVariables;
            }
            else if (documentVariables.Count == 0)
            {
                vars = new Dictionary<string, object>(storedVariables);
            }
            else
            {
                var documentKeys = new HashSet<string>(documentVariables.Keys);
                var storedKeys = new HashSet<string>(storedVariables.Keys);
                if (!documentKeys.SetEquals(storedKeys))
                {
                    MessageBox.Show(Railings.ResourceStrings.TextNine, Localization.Resources2.QL(), MessageBoxButton.OK);
                }

                vars = new Dictionary<string, object>(storedVariables);
                foreach (var kvp in documentVariables)
                {
                    if (!vars.ContainsKey(kvp.Key))
                    {
                        vars[kvp.Key] = kvp.Value;
                    }
                }
            }

            model.SetParameters(vars);
            model.aYB = absolutePostPath;
            succeeded = true;
        }
        catch (Exception ex)
        {
            MessageBox.Show(Railings.ResourceStrings.TextTen + StringTable.GetString387() + ex.Message, Localization.Resources2.QL(), MessageBoxButton.OK);
        }
        finally
        {
            // On any failure the path is cleared and the rows are built from an empty set.
            // model.aYB and the model parameters keep whatever they held before.
            if (!succeeded)
            {
                absolutePostPath = string.Empty;
                vars ??= new Dictionary<string, object>();
            }

            BuildParameterRows(vars ?? new Dictionary<string, object>());
            
            // The preview is rebuilt, after the old one is disposed, only when none exists or it
            // shows another path. Otherwise only its data is refreshed.
            if (preview == null || previewPath != absolutePostPath)
            {
                preview?.Dispose();
                CreatePreview(absolutePostPath);
            }
            else
            {
                UpdatePreview();
            }

            if (!isUpdating)
            {
                OnChanged(this);
            }
        }
    }

    /// <summary>
    /// Builds at most 30 rows, taking the first 30 entries in the dictionary's enumeration order
    /// and giving each a letter header from GetRowHeader. The new group replaces the single cell of
    /// parametersGrid.
    /// </summary>
    private void BuildParameterRows(Dictionary<string, object> dictionary)
    {
        valueBinder = new ValueBinder(null, OnParameterActivated, OnParameterValueChanged);

        int i = 0;
        var items = new List<IFieldDescriptor>();
        foreach (KeyValuePair<string, object> t in dictionary.Take(30).ToList())
        {
            string rowHeader = GetRowHeader(i);
            string key = t.Key;
            object value = t.Value;
            var genericAttributeDefinition = new NamedValue(rowHeader);
            BindingRow genericAttribute = CreateRow(value, rowHeader, key, genericAttributeDefinition);
            items.Add(genericAttribute);
            i++;
        }

        parameterGroup = new ControlGroup(new ControlFactory(), ValueBinder.A(), items.Count, ValueBinder.b());
        parameterGroup.A(items.ToArray());
        
        parametersGrid.SetControl(0, 0, parameterGroup.A());
    }

    private BindingRow CreateRow(object value, string rowHeader, string key, NamedValue def)
    {
        // This placeholder row of three labels is returned for any value that is neither a
        // Parameter nor a string.
        BindingRow result = new BindingRow(new BindingEntry[3]
        {
            new ItemLabel(StringTable.GetString0()),
            new ItemLabel(StringTable.GetString0()),
            new ItemLabel(StringTable.GetString0()),
        });
        
        if (value is Parameter parameter)
        {
            result = valueBinder.A(rowHeader, key, parameter, (object)def, out BindableElement _);
        }
        else if (value is string str)
        {
            // Text rows also get OnTextChanged, which writes edits straight into the model's
            // dictionary.
            result = valueBinder.CreateTextRow(rowHeader, key, str, def, out TextRow textBox);
            textBox.A(OnTextChanged);
        }

        return result;
    }

    private void OnParameterActivated(object? o1, EventArgs eventArgs)
    {
        // Forwards activation to G on the element only when the sender is a BindableElement.
        if (o1 is BindableElement layout)
        {
            layout.G();
        }
    }

    private void OnParameterValueChanged(object? o1, EventArgs eventArgs)
    {
        if (isUpdating)
        {
            return;
        }
        
        // A value edit runs a full RefreshFromModel first and then raises Changed with layout.g()
        // as sender.
        if (o1 is BindableElement layout)
        {
            RefreshFromModel();
            OnChanged(layout.g());
        }
    }

    /// <summary>
    /// Turns the model's parameters into DataRows: a Parameter gives its Value, a string goes in as
    /// is, and values of other types are skipped. The rows are passed to preview as one named
    /// DataSource, so preview must already exist; the constructor creates it.
    /// </summary>
    private void UpdatePreview()
    {
        List<DataRow> parameters = new List<DataRow>();
        foreach (KeyValuePair<string, object> kvp in (Dictionary<string, object>)Model.B())
        {
            if (kvp.Value is Parameter parameter)
            {
                parameters.Add(new DataRow(kvp.Key, parameter.Value));
            }
            else if (kvp.Value is string s)
            {
                parameters.Add(new DataRow(kvp.Key, s));
            }
        }

        DataSource source = new DataSource(StringTable.GetString388(), parameters.ToArray());

        preview.A(source);
    }

    /// <summary>
    /// Lists the files in the folder that match the search pattern and keeps those whose lowercased
    /// extension matches. Each item is tagged with its file name without extension. It reselects
    /// the item for model.aYB and falls back to the first item. A missing folder or an empty result
    /// resets model.aYB.
    /// </summary>
    private void FillFixedPosts(string? absolutePostPath)
    {
        fixedPostSelect.Items.Clear();
        fixedPostSelect.SelectedItem = null;

        if (!string.IsNullOrEmpty(absolutePostPath) && Directory.Exists(absolutePostPath))
        {
            string[]? fixedPostPaths = Directory.GetFiles(absolutePostPath, StringTable.GetString389());

            if (fixedPostPaths != null && fixedPostPaths.Count() > 0)
            {
                foreach (string path in fixedPostPaths)
                {
                    string postName = Path.GetFileNameWithoutExtension(path);
                    if (Path.GetExtension(path).ToLower() == StringTable.GetString390())
                    {
                        fixedPostSelect.Items.Add(new SelectControlItem(StringTable.GetString391(), postName) { Tag = postName });
                    }
                }

                fixedPostSelect.SelectedItem = DialogControls.FindItemByTag(fixedPostSelect.Items, Path.GetFileNameWithoutExtension(model.aYB));
                if (fixedPostSelect.SelectedItem == null && fixedPostSelect.Items.Count > 0)
                {
                    fixedPostSelect.SelectedIndex = 0;
                }

                // Only when an item ends up selected is model.aYB taken from the selector and aYe
                // cleared.
                if (fixedPostSelect.SelectedItem != null)
                {
                    model.aYB = GetSelectedTemplatePath();
                    model.aYe = false;
                }
            }
            else
            {
                model.aYB = StringTable.GetString0();
            }
        }
        else
        {
            model.aYB = StringTable.GetString0();
        }
    }

    /// <summary>
    /// Returns templateSelector.a() while a model is set.
    /// </summary>
    private string? GetSelectedTemplatePath()
    {
        if (model != null)
        {
            return templateSelector.a();
        }

        return StringTable.GetString0();
    }

    private void OnModeChanged(object baseControl, Gui.BendKind mode)
    {
        if (isUpdating)
        {
            return;
        }

        // The model is first reset to Standard with aYc false. It adopts the new mode, with aYc
        // true, only when the control's current value is not Standard.
        model.aYa = Gui.BendKind.Standard;
        model.aYc = false;

        if (postsModeControl.A() != Gui.BendKind.Standard)
        {
            model.aYa = mode;
            model.aYc = true;
        }

        // With aYc now matching the mode, RefreshFromModel pushes the mode back to the control and
        // toggles the custom-mode controls.
        RefreshFromModel();
        model.aYe = false;

        OnControlChanged(postsModeHost);
    }

    public void SetControlsVisible(bool flag)
    {
        // The list must already exist, so this only works once the constructor has called
        // CollectCustomModeControls.
        foreach (BaseControl control in customModeControls)
        {
            control.IsVisible = flag;
        }
    }

    private void CreateControls()
    {
        // contentGrid has five rows: the mode selector, the preview, the preview label, the
        // template selector and the parameter rows.
        contentGrid = new GridControl(StringTable.GetString392(), 5, 1);

        GridControl gridControlWithoutCaption = new GridControl(StringTable.GetString393(), 1, 1);

        postsModeControl = new SelectPostsModeControl(model.aYa);
        // Each WPF control is wrapped in a NativeControl named with a fresh Guid, so every host
        // gets a distinct name.
        postsModeHost = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(postsModeControl));
        
        gridControlWithoutCaption.SetControl(0, 0, postsModeHost);
        contentGrid.SetControl(0, 0, gridControlWithoutCaption);
        
        CreatePreview(string.Empty);
        contentGrid.SetControl(1, 0, previewGrid);
        
        previewLabel = new StaticTextControl(StringTable.GetString394(), Localization.Resources2.ek());
        contentGrid.SetControl(2, 0, previewLabel);
        
        templateSelector = new TemplateSelectorControl();
        // The template selector's DataContext is a PathContext built from the path obtained
        // through the container's IPathProvider.
        string absolutePostPath = global::c.ContainerBuilder.A().A<IPathProvider>().A().A();
        templateSelector.DataContext = new PathContext(absolutePostPath);

        templateSelectorHost = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(templateSelector));
        
        GridControl gridControl = new GridControl(StringTable.GetString395(), 1, 1);
        gridControl.SetControl(0, 0, templateSelectorHost);
        
        contentGrid.SetControl(3, 0, gridControl);

        fixedPostLabel = new StaticTextControl(StringTable.GetString396(), Localization.Resources2.ef());
        fixedPostSelect = new SelectControl(StringTable.GetString397(), default(SelectControlMode));
        parametersGrid = new GridControl();
        parametersGrid.SetDimensions(1, 1);
        contentGrid.SetControl(4, 0, parametersGrid);
        
        FrameControl frame = new FrameControl(StringTable.GetString398())
        {
            AutoAddLabelColon = true
        };
        
        frame.Children.Add(contentGrid);
        frame.HeaderText = Localization.Resources2.eF();

        rootGrid = new GridControl(StringTable.GetString326(), 1, 1);
        rootGrid.SetControl(0, 0, frame);
    }

    /// <summary>
    /// Creates a new PreviewHost on each call and records its path. previewGrid is created only
    /// once, and each new preview replaces its single cell. Callers dispose the old preview first.
    /// </summary>
    private GridControl CreatePreview(string absolutePostPath)
    {
        preview = new PreviewHost(absolutePostPath, string.Empty, Array.Empty<DataRow>());

        previewPath = absolutePostPath;

        if (previewGrid == null)
        {
            previewGrid = new GridControl();
            previewGrid.SetDimensions(1, 1);
        }

        previewGrid.SetControl(0, 0, preview.A());

        return previewGrid;
    }

    /// <summary>
    /// Produces letters in bijective base 26, followed by a period. 0 gives "a." and 25 gives "z.".
    /// For 26, the remainder 0 gives 'a', the index becomes 1 and then 0 after the decrement, a
    /// second 'a' is added, and the result is "aa.". With at most 30 rows, the last header is
    /// "ad.".
    /// </summary>
    private string GetRowHeader(int index)
    {
        StringBuilder sb = new StringBuilder();
        while (true)
        {
            int remainder = index % 26;
            sb.Insert(0, (char)('a' + remainder));
            index = index / 26;
            if (index == 0)
            {
                break;
            }

            index--;
        }

        sb.Append('.');
        return sb.ToString();
    }

    /// <summary>
    /// Disposes the preview but leaves the field set.
    /// </summary>
    public void ReleaseParameterSet()
    {
        if (preview == null)
        {
            return;
        }

        preview.Dispose();
    }

    /// <summary>
    /// Finds the binding for the edited row in valueBinder.aX. The new value is written into the
    /// model's dictionary, and Changed raised, only when that key already exists. Edits for other
    /// keys are ignored.
    /// </summary>
    private void OnTextChanged(object o, System.Windows.Controls.TextChangedEventArgs textChangedEventArgs)
    {
        if (o is TextRow textBoxLayout)
        {
            var info = valueBinder.aX[textBoxLayout];
            var values = (Dictionary<string, object>)model.B();
            if (values.TryGetValue(info.GetName(), out _))
            {
                values[info.GetName()] = ((ValueBox)valueBinder.aX[textBoxLayout].GetValue()).A();
                OnChanged(o);
            }
        }
    }
}
