/*
 * Holds the settings of one operation: designations for eleven fragment slots with a has-fragment
 * flag for each, plus material group, sheet thickness, kind, paint thickness and area, profile
 * unit and three specification entries. Every new instance starts from the defaults set in
 * Initialize. FromOperation fills an instance from a model operation and its linked Fragment3D
 * objects, and AppendNodeContent fills one from XML; both work on top of those defaults.
 * AppendElement writes the values back as one XML element, Clone copies them into a fresh
 * instance, and IsEqualTo compares two instances field by field with a tolerance for the doubles.
 * UpdateKind derives the kind from the specification entries and the part flags, and
 * AppendNodeContent calls it for only one of its two formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using TFlex.Model;
using TFlex.Model.Model3D;
using a;
using c;
using App.Dialogs;
using App.Fragments;
using App.Model.Processing;
using App.Ranges;
using Dialogs;
using Localization;
using Localization2;
using Paths;

namespace Dimensioning
{
  /// <summary>
  /// Параметры выдавленной операции
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = false)]
  public class FragmentSettings : IXmlWriter
  {
    /// <summary>
    /// Формат XML узла параметров выдавленной операции
    /// </summary>
    private int formatVersion = 1;

    /// <summary>
    /// Признак чтения из узла другого формата
    /// </summary>
    private bool isLegacyFormat;

    /// <summary>
    /// Конструктор
    /// </summary>
    public FragmentSettings()
      : base()
    {
      // Initialize runs after the field initializers, so its values win. For example,
      // sheetThickness starts at -1 from its initializer and ends at 12, kind goes from Undefined
      // to Round, and specificationEntryCount goes from 1 to 3.
      Initialize();
    }

    /// <summary>
    /// Инициализация параметров
    /// </summary>
    private void Initialize()
    {
      // The material group default comes from a resource string and replaces the value from the
      // field initializer below.
      materialGroup = ResourceStrings.anH();
      // The sheet thickness default is 12. FromOperation and both XML formats can overwrite it.
      sheetThickness = 12;
      // Round is the kind a new instance reports until UpdateKind, FromOperation or an XML kind
      // element changes it.
      kind = ShapeKind2.Round;
      loadBearingDesignation = null;
      buildingStructureDesignation = null;
      buildingElementDesignation = null;
      structuralElementDesignation = null;
      // Only three slots get a loaded default: building element part, structural element part and
      // part. Each path is a localized prefix joined with a resource string.
      buildingElementPartDesignation = DocumentValues.LoadDocumentInfoFromPath(StringResources.LocalizedText102() + ResourceStrings.aKI());
      structuralElementPartDesignation = DocumentValues.LoadDocumentInfoFromPath(StringResources.LocalizedText095() + ResourceStrings.anh());
      componentDesignation = null;
      // Three fresh entries mean that no slot is null after Initialize. Slots 0 to 2 are indexed
      // directly in UpdateKind, AppendElement, FromOperation and the XML reader, so the array must
      // keep at least three slots.
      specificationEntries = new ItemStyle[] { new ItemStyle(), new ItemStyle(), new ItemStyle() };
      // The assembly slot gets the same StoredItem object as the structural element part slot, not
      // a copy. A SetPath call through one getter therefore shows through the other until either
      // slot is replaced.
      assemblyDesignation = structuralElementPartDesignation;
      subassemblyDesignation = null;
      partDesignation = DocumentValues.LoadDocumentInfoFromPath(StringResources.LocalizedText101() + ResourceStrings.aKk());
      workshopPartDesignation = null;
      materialGroupDetected = false;
      // The count of 3 matches the three entries created above. FromOperation treats only 2 and 3
      // specially when it fills the slots.
      specificationEntryCount = 3;
      hasLoadBearingFragment = false;
      hasBuildingStructureFragment = false;
      hasBuildingElementFragment = false;
      hasStructuralElementFragment = false;
      // The flags that start true are exactly the slots that hold a non-null default designation:
      // building element part, structural element part, assembly (through the shared object) and
      // part.
      hasBuildingElementPartFragment = true;
      hasStructuralElementPartFragment = true;
      hasComponentFragment = false;
      hasAssemblyFragment = true;
      hasSubassemblyFragment = false;
      hasPartFragment = true;
      hasWorkshopPartFragment = false;
      // Both paint values start at -1. FromOperation replaces the thickness from the bolt fragment
      // and the area from a variable, and the second XML format replaces both from text.
      paintThickness = -1;
      paintArea = -1;
      // profileUnit is reset to the same value that AppendElement compares against, so an
      // unchanged unit is never written to XML.
      profileUnit = ResourceStrings.CachedText004();
    }

    /// <summary>
    /// Наименование группы материалов по умолчанию
    /// </summary>
    private string materialGroup = ResourceStrings.CachedText004();

    /// <summary>
    /// The flag is set by AppendNodeContent when the version attribute differs from formatVersion,
    /// or when any specification entry reports a legacy format. Initialize does not touch it, so
    /// once it is set it stays true for later reads on the same instance.
    /// </summary>
    public bool IsLegacyFormat()
    {
      return isLegacyFormat;
    }

    /// <summary>
    /// Группа материалов
    /// </summary>
    public string MaterialGroup()
    {
      return materialGroup;
    }

    /// <summary>
    /// The value is stored as given. IsEqualTo compares it with ==, and AppendElement writes no
    /// element for it.
    /// </summary>
    public void SetMaterialGroup(string value)
    {
      materialGroup = value;
    }

    /// <summary>
    /// Толщина листа
    /// </summary>
    private double sheetThickness = -1;

    /// <summary>
    /// Толщина листа
    /// </summary>
    public double SheetThickness()
    {
      return sheetThickness;
    }

    /// <summary>
    /// The value is written with the invariant culture by AppendElement and compared with a
    /// tolerance of 0.00001 in IsEqualTo.
    /// </summary>
    public void SetSheetThickness(double value)
    {
      sheetThickness = value;
    }
    /// <summary>
    /// Тип
    /// </summary>
    private ShapeKind2 kind = ShapeKind2.Undefined;

    /// <summary>
    /// Тип
    /// </summary>
    public ShapeKind2 Kind()
    {
      return kind;
    }

    /// <summary>
    /// UpdateKind overwrites whatever is set here. AppendNodeContent calls UpdateKind only in its
    /// first format branch.
    /// </summary>
    public void SetKind(ShapeKind2 value)
    {
      kind = value;
    }

    /// <summary>
    /// Обозначение несущей конструкции
    /// </summary>
    private StoredItem loadBearingDesignation = null;

    /// <summary>
    /// Обозначение несущей конструкции
    /// </summary>
    public StoredItem LoadBearingDesignation()
    {
      return loadBearingDesignation;
    }

    public void SetLoadBearingDesignation(StoredItem value)
    {
      loadBearingDesignation = value;
    }
    /// <summary>
    /// Обозначение строительной конструкции
    /// </summary>
    private StoredItem buildingStructureDesignation = null;

    /// <summary>
    /// Обозначение строительной конструкции
    /// </summary>
    public StoredItem BuildingStructureDesignation()
    {
      return buildingStructureDesignation;
    }

    public void SetBuildingStructureDesignation(StoredItem value)
    {
      buildingStructureDesignation = value;
    }

    /// <summary>
    /// Обозначение строительного элемента
    /// </summary>
    private StoredItem buildingElementDesignation = null;

    /// <summary>
    /// Обозначение строительного элемента
    /// </summary>
    public StoredItem BuildingElementDesignation()
    {
      return buildingElementDesignation;
    }

    public void SetBuildingElementDesignation(StoredItem value)
    {
      buildingElementDesignation = value;
    }
    /// <summary>
    /// Обозначение конструктивного элемента
    /// </summary>
    private StoredItem structuralElementDesignation = null;

    /// <summary>
    /// Обозначение конструктивного элемента
    /// </summary>
    public StoredItem StructuralElementDesignation()
    {
      return structuralElementDesignation;
    }

    public void SetStructuralElementDesignation(StoredItem value)
    {
      structuralElementDesignation = value;
    }

    /// <summary>
    /// Обозначение части строительного элемента
    /// </summary>
    private StoredItem buildingElementPartDesignation = null;

    /// <summary>
    /// Обозначение части строительного элемента
    /// </summary>
    public StoredItem BuildingElementPartDesignation()
    {
      return buildingElementPartDesignation;
    }

    /// <summary>
    /// FromOperation and both XML formats may replace this value. In FromOperation the title of the
    /// replacement also decides the material group.
    /// </summary>
    public void SetBuildingElementPartDesignation(StoredItem value)
    {
      buildingElementPartDesignation = value;
    }
    /// <summary>
    /// Обозначение части конструктивного элемента
    /// </summary>
    private StoredItem structuralElementPartDesignation = null;

    /// <summary>
    /// Обозначение части конструктивного элемента
    /// </summary>
    public StoredItem StructuralElementPartDesignation()
    {
      return structuralElementPartDesignation;
    }

    public void SetStructuralElementPartDesignation(StoredItem value)
    {
      structuralElementPartDesignation = value;
    }

    /// <summary>
    /// Обозначения составных частей сборочной единицы
    /// </summary>
    private StoredItem componentDesignation = null;

    /// <summary>
    /// Обозначения составных частей сборочной единицы
    /// </summary>
    public StoredItem ComponentDesignation()
    {
      return componentDesignation;
    }

    public void SetComponentDesignation(StoredItem value)
    {
      componentDesignation = value;
    }

    /// <summary>
    /// Параметры записей спецификации главной сборочной единицы
    /// </summary>
    private ItemStyle[] specificationEntries = new ItemStyle[3];

    /// <summary>
    /// Параметры записей спецификации главной сборочной единицы
    /// </summary>
    public ItemStyle[] SpecificationEntries()
    {
      return specificationEntries;
    }

    /// <summary>
    /// The array is stored by reference, not copied. UpdateKind and AppendElement read slots 0, 1
    /// and 2 directly, so a replacement array needs at least three slots.
    /// </summary>
    public void SetSpecificationEntries(ItemStyle[] value)
    {
      specificationEntries = value;
    }
    /// <summary>
    /// Обозначение сборочной единицы
    /// </summary>
    private StoredItem assemblyDesignation = null;

    /// <summary>
    /// Обозначение сборочной единицы
    /// </summary>
    public StoredItem AssemblyDesignation()
    {
      return assemblyDesignation;
    }

    /// <summary>
    /// After Initialize this slot shares its object with the structural element part slot. Calling
    /// this setter replaces only the assembly reference.
    /// </summary>
    public void SetAssemblyDesignation(StoredItem value)
    {
      assemblyDesignation = value;
    }
    /// <summary>
    /// Обозначение подсборочной единицы
    /// </summary>
    private StoredItem subassemblyDesignation = null;

    /// <summary>
    /// Обозначение подсборочной единицы
    /// </summary>
    public StoredItem SubassemblyDesignation()
    {
      return subassemblyDesignation;
    }

    public void SetSubassemblyDesignation(StoredItem value)
    {
      subassemblyDesignation = value;
    }

    /// <summary>
    /// Обозначение детали
    /// </summary>
    private StoredItem partDesignation = null;

    /// <summary>
    /// Обозначение детали
    /// </summary>
    public StoredItem PartDesignation()
    {
      return partDesignation;
    }

    public void SetPartDesignation(StoredItem value)
    {
      partDesignation = value;
    }
    /// <summary>
    /// Обозначение детали, изготовляемой в цехе предприятия
    /// </summary>
    private StoredItem workshopPartDesignation = null;

    /// <summary>
    /// Обозначение детали, изготовляемой в цехе предприятия
    /// </summary>
    public StoredItem WorkshopPartDesignation()
    {
      return workshopPartDesignation;
    }

    public void SetWorkshopPartDesignation(StoredItem value)
    {
      workshopPartDesignation = value;
    }

    /// <summary>
    /// Set to true by FromOperation when the bolt fragment title is found in one of three group
    /// strings. The XML reader sets it from a boolean text element.
    /// </summary>
    private bool materialGroupDetected;

    public bool IsMaterialGroupDetected()
    {
      return materialGroupDetected;
    }
    /// <summary>
    /// Clone copies the flag as is, and IsEqualTo compares it.
    /// </summary>
    public void SetMaterialGroupDetected(bool value)
    {
      materialGroupDetected = value;
    }

    /// <summary>
    /// Количество записей спецификации главной сборочной единицы
    /// </summary>
    private int specificationEntryCount = 1;

    /// <summary>
    /// Количество записей спецификации главной сборочной единицы
    /// </summary>
    /// <returns></returns>
    public int SpecificationEntryCount()
    {
      return specificationEntryCount;
    }

    /// <summary>
    /// FromOperation reads slots 1 and 2 only when the count is 2 or 3. Any other count leaves
    /// those slots at their defaults. The XML reader parses the count with the invariant culture.
    /// </summary>
    public void SetSpecificationEntryCount(int value)
    {
      specificationEntryCount = value;
    }

    /// <summary>
    /// Each has-flag pairs with one designation slot. FromOperation sets the flag when the matching
    /// operation attribute differs from the resource default, and loads the designation only when
    /// the flag is true.
    /// </summary>
    private bool hasLoadBearingFragment;

    public bool HasLoadBearingFragment()
    {
      return hasLoadBearingFragment;
    }
    public void SetHasLoadBearingFragment(bool value)
    {
      hasLoadBearingFragment = value;
    }

    private bool hasBuildingStructureFragment;

    public bool HasBuildingStructureFragment()
    {
      return hasBuildingStructureFragment;
    }
    public void SetHasBuildingStructureFragment(bool value)
    {
      hasBuildingStructureFragment = value;
    }

    private bool hasBuildingElementFragment;

    public bool HasBuildingElementFragment()
    {
      return hasBuildingElementFragment;
    }
    public void SetHasBuildingElementFragment(bool value)
    {
      hasBuildingElementFragment = value;
    }

    private bool hasStructuralElementFragment;

    public bool HasStructuralElementFragment()
    {
      return hasStructuralElementFragment;
    }
    public void SetHasStructuralElementFragment(bool value)
    {
      hasStructuralElementFragment = value;
    }

    /// <summary>
    /// This flag gates the bolt fragment branch in FromOperation. That branch also fills paint
    /// thickness, sheet thickness, material group and profile unit.
    /// </summary>
    private bool hasBuildingElementPartFragment;

    public bool HasBuildingElementPartFragment()
    {
      return hasBuildingElementPartFragment;
    }
    public void SetHasBuildingElementPartFragment(bool value)
    {
      hasBuildingElementPartFragment = value;
    }

    private bool hasStructuralElementPartFragment;

    public bool HasStructuralElementPartFragment()
    {
      return hasStructuralElementPartFragment;
    }
    public void SetHasStructuralElementPartFragment(bool value)
    {
      hasStructuralElementPartFragment = value;
    }

    private bool hasComponentFragment;

    public bool HasComponentFragment()
    {
      return hasComponentFragment;
    }
    public void SetHasComponentFragment(bool value)
    {
      hasComponentFragment = value;
    }

    /// <summary>
    /// Starts true because the assembly slot shares the structural element part default.
    /// FromOperation resets it from the bottom washer attribute.
    /// </summary>
    private bool hasAssemblyFragment;

    public bool HasAssemblyFragment()
    {
      return hasAssemblyFragment;
    }
    public void SetHasAssemblyFragment(bool value)
    {
      hasAssemblyFragment = value;
    }

    private bool hasSubassemblyFragment;

    public bool HasSubassemblyFragment()
    {
      return hasSubassemblyFragment;
    }
    public void SetHasSubassemblyFragment(bool value)
    {
      hasSubassemblyFragment = value;
    }

    /// <summary>
    /// Together with the workshop part flag, this decides between Round and Square in UpdateKind
    /// when no specification entry is of kind Secondary.
    /// </summary>
    private bool hasPartFragment;

    public bool HasPartFragment()
    {
      return hasPartFragment;
    }
    public void SetHasPartFragment(bool value)
    {
      hasPartFragment = value;
    }

    /// <summary>
    /// If either this flag or the part flag is true, UpdateKind picks Round when no Secondary entry
    /// exists.
    /// </summary>
    private bool hasWorkshopPartFragment;

    public bool HasWorkshopPartFragment()
    {
      return hasWorkshopPartFragment;
    }
    public void SetHasWorkshopPartFragment(bool value)
    {
      hasWorkshopPartFragment = value;
    }

    /// <summary>
    /// Толщина покраски
    /// </summary>
    private double paintThickness = -1;

    /// <summary>
    /// Толщина покраски
    /// </summary>
    /// <returns></returns>
    public double PaintThickness()
    {
      return paintThickness;
    }

    /// <summary>
    /// IsEqualTo treats two thicknesses as equal when they differ by less than 0.00001.
    /// </summary>
    public void SetPaintThickness(double value)
    {
      paintThickness = value;
    }

    /// <summary>
    /// Площадь покраски. Определяется по умолчанию
    /// </summary>
    private double paintArea = -1;

    /// <summary>
    /// Площадь покраски. Определяется по умолчанию
    /// </summary>
    public double PaintArea()
    {
      return paintArea;
    }

    /// <summary>
    /// FromOperation takes the value from a variable on the fragment found through ResourceKey05,
    /// without a range check, so the -1 default is replaced by whatever that returns.
    /// </summary>
    public void SetPaintArea(double value)
    {
      paintArea = value;
    }

    /// <summary>
    /// Единица измерения профилированного материала
    /// </summary>
    private string profileUnit = ResourceStrings.CachedText004();

    /// <summary>
    /// Единица измерения профилированного материала
    /// </summary>
    /// <returns></returns>
    public string ProfileUnit()
    {
      return profileUnit;
    }

    /// <summary>
    /// AppendElement writes the unit only when it differs from the Initialize default.
    /// </summary>
    public void SetProfileUnit(string value)
    {
      profileUnit = value;
    }

    /// <summary>
    /// Выполнить копирования всех элементов класса
    /// </summary>
    public FragmentSettings Clone()
    {
      // The constructor runs Initialize, so the copy starts from the defaults and is then
      // overwritten slot by slot.
      var result = new FragmentSettings();

      // Plain values are copied directly. Strings and doubles need no deep copy.
      result.SetMaterialGroup(materialGroup);
      result.SetSheetThickness(sheetThickness);
      result.SetKind(kind);

      // The first seven designations are deep-copied through StoredItem.Clone, so a SetPath on the
      // copy leaves the source unchanged.
      if (LoadBearingDesignation() != null)
        result.SetLoadBearingDesignation(loadBearingDesignation.Clone());
      if (BuildingStructureDesignation() != null)
        result.SetBuildingStructureDesignation(buildingStructureDesignation.Clone());
      if (BuildingElementDesignation() != null)
        result.SetBuildingElementDesignation(buildingElementDesignation.Clone());
      if (StructuralElementDesignation() != null)
        result.SetStructuralElementDesignation(structuralElementDesignation.Clone());
      if (BuildingElementPartDesignation() != null)
        result.SetBuildingElementPartDesignation(buildingElementPartDesignation.Clone());
      if (StructuralElementPartDesignation() != null)
        result.SetStructuralElementPartDesignation(structuralElementPartDesignation.Clone());
      if (ComponentDesignation() != null)
        result.SetComponentDesignation(componentDesignation.Clone());

      // The result already owns a three-slot array from Initialize. Each slot is replaced by a
      // clone of the source entry at the same index.
      for (int index = 0; index < specificationEntries.Length; index++)
        result.specificationEntries[index] = specificationEntries[index].Clone();

      // These four designations are assigned without Clone, so the copy and the source refer to
      // the same StoredItem objects.
      result.SetAssemblyDesignation(assemblyDesignation);
      result.SetSubassemblyDesignation(subassemblyDesignation);
      result.SetPartDesignation(partDesignation);
      result.SetWorkshopPartDesignation(workshopPartDesignation);

      // The count and all eleven flags are value types, so copying them makes them independent.
      result.SetMaterialGroupDetected(materialGroupDetected);
      result.SetSpecificationEntryCount(specificationEntryCount);
      result.SetHasLoadBearingFragment(hasLoadBearingFragment);
      result.SetHasBuildingStructureFragment(hasBuildingStructureFragment);
      result.SetHasBuildingElementFragment(hasBuildingElementFragment);
      result.SetHasStructuralElementFragment(hasStructuralElementFragment);
      result.SetHasBuildingElementPartFragment(hasBuildingElementPartFragment);
      result.SetHasStructuralElementPartFragment(hasStructuralElementPartFragment);
      result.SetHasComponentFragment(hasComponentFragment);
      result.SetHasAssemblyFragment(hasAssemblyFragment);
      result.SetHasSubassemblyFragment(hasSubassemblyFragment);
      result.SetHasPartFragment(hasPartFragment);
      result.SetHasWorkshopPartFragment(hasWorkshopPartFragment);

      // The remaining doubles and the profile unit string complete the copy. Every field that
      // IsEqualTo checks is now set on the result.
      result.SetPaintThickness(paintThickness);
      result.SetPaintArea(paintArea);
      result.SetProfileUnit(profileUnit);

      return result;
    }

    /// <summary>
    /// Получить параметры по заданной выдавленной операции
    /// </summary>
    public FragmentSettings FromOperation(Operation operation)
    {
      // The method reads nothing from this instance. It builds a fresh instance with Initialize
      // defaults and fills it from the operation's attributes.
      var result = new FragmentSettings();

      // Each flag is true when the text attribute, keyed by the description of an AttributeKey
      // plus a suffix, differs from the resource default. The eleven keys map in order, TopNut1
      // through BottomNut2, to the eleven flags.
      var _is_FrP1 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopNut1) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasLoadBearingFragment(_is_FrP1);
      var _is_FrP2 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopNut2) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasBuildingStructureFragment(_is_FrP2);
      var _is_FrP3 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopWasher1) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasBuildingElementFragment(_is_FrP3);
      var _is_FrP4 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopWasher2) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasStructuralElementFragment(_is_FrP4);
      // The Bolt key decides the building element part flag, whose branch below carries the most
      // extra reads.
      var _is_FrP5 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.Bolt) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasBuildingElementPartFragment(_is_FrP5);
      var _is_FrP6 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.UpWasher1) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasStructuralElementPartFragment(_is_FrP6);
      var _is_FrP7 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.UpWasher2) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasComponentFragment(_is_FrP7);
      var _is_FrP8 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomWasher1) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasAssemblyFragment(_is_FrP8);
      var _is_FrP9 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomWasher2) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasSubassemblyFragment(_is_FrP9);
      var _is_FrP10 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomNut1) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasPartFragment(_is_FrP10);
      var _is_FrP11 = operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomNut2) + ResourceStrings.anI()) != ResourceStrings.CachedText004();
      result.SetHasWorkshopPartFragment(_is_FrP11);

      // For each true flag the same attribute text is parsed as an ObjectId and looked up in the
      // document. Only a Fragment3D result replaces the designation, which is loaded from its file
      // path; otherwise the Initialize default stays.
      if (result.HasLoadBearingFragment())
      {
        // The attribute is read a second time here because only its comparison result was kept
        // above, not the text itself.
        Fragment3D _fr1 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopNut1) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr1 != null)
          result.SetLoadBearingDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr1.FilePath));
      }

      if (result.HasBuildingStructureFragment())
      {
        Fragment3D _fr2 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopNut2) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr2 != null)
          result.SetBuildingStructureDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr2.FilePath));
      }

      if (result.HasBuildingElementFragment())
      {
        Fragment3D _fr3 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopWasher1) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr3 != null)
          result.SetBuildingElementDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr3.FilePath));
      }

      if (result.HasStructuralElementFragment())
      {
        Fragment3D _fr4 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.TopWasher2) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr4 != null)
          result.SetStructuralElementDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr4.FilePath));
      }

      if (result.HasBuildingElementPartFragment())
      {
        // The bolt fragment supplies several values besides its designation, so every read in this
        // block depends on the lookup succeeding.
        Fragment3D _fr5 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.Bolt) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr5 != null)
        {
          // Paint thickness comes from the fragment's own parameter and sheet thickness from the
          // fallback parameter. Both take .Value directly.
          result.SetPaintThickness(DocumentValues.FindFragmentParameter(_fr5).Value);
          result.SetBuildingElementPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr5.FilePath));
          result.SetSheetThickness(DocumentValues.FindFallbackParameter(_fr5).Value);
          // The group is first reset to the default and marked undetected. A match below then
          // overrides it.
          result.SetMaterialGroupDetected(false);
          result.SetMaterialGroup(ResourceStrings.anH());
          // The test is whether the group string contains the title, not the other way round. The
          // three checks run in order and a later match wins: a title found in both the first and
          // third group strings ends with the third group.
          if (ResourceStrings.ani().Contains(result.BuildingElementPartDesignation().GetTitle()))
          {
            result.SetMaterialGroupDetected(true);
            result.SetMaterialGroup(ResourceStrings.ani());
          }
          if (ResourceStrings.anJ().Contains(result.BuildingElementPartDesignation().GetTitle()))
          {
            result.SetMaterialGroupDetected(true);
            result.SetMaterialGroup(ResourceStrings.anJ());
          }
          if (ResourceStrings.anj().Contains(result.BuildingElementPartDesignation().GetTitle()))
          {
            result.SetMaterialGroupDetected(true);
            result.SetMaterialGroup(ResourceStrings.anj());
          }
          // The profile unit is taken from the fragment only when its attribute text is non-empty.
          // Otherwise the Initialize default stays.
          if (!string.IsNullOrEmpty(AttributeChecker.GetTextValue(_fr5, ResourceStrings.afi())))
            result.SetProfileUnit(AttributeChecker.GetTextValue(_fr5, ResourceStrings.afi()));
        }
      }

      // The remaining slots follow the same pattern: the flag gates the lookup, and only a
      // Fragment3D replaces the designation.
      if (result.HasStructuralElementPartFragment())
      {
        Fragment3D _fr6 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.UpWasher1) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr6 != null)
          result.SetStructuralElementPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr6.FilePath));
      }
      if (result.HasComponentFragment())
      {
        Fragment3D _fr7 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.UpWasher2) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr7 != null)
          result.SetComponentDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr7.FilePath));
      }
      if (result.HasAssemblyFragment())
      {
        Fragment3D _fr8 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomWasher1) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr8 != null)
          result.SetAssemblyDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr8.FilePath));
      }
      if (result.HasSubassemblyFragment())
      {
        Fragment3D _fr9 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomWasher2) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr9 != null)
          result.SetSubassemblyDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr9.FilePath));
      }
      if (result.HasPartFragment())
      {
        Fragment3D _fr10 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomNut1) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr10 != null)
          result.SetPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr10.FilePath));
      }
      if (result.HasWorkshopPartFragment())
      {
        Fragment3D _fr11 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomNut2) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr11 != null)
          result.SetWorkshopPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr11.FilePath));
      }
      if (result.HasPartFragment())
      {
        Fragment3D _fr10 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomNut1) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr10 != null)
          result.SetPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr10.FilePath));
      }
      if (result.HasWorkshopPartFragment())
      {
        Fragment3D _fr11 = operation.Document.GetObjectById(ObjectId.Parse(operation.GetAttributes().GetTextAttribute(global::App.Extensions.EnumExtensions.GetDescription(AttributeKey.BottomNut2) + ResourceStrings.anI()))) as Fragment3D;
        if (_fr11 != null)
          result.SetWorkshopPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_fr11.FilePath));
      }

      // TryParse is used here, not Parse, on a separate attribute. When no object is found,
      // material group, kind, count, paint area and paths all keep their earlier values.
      ModelObject _mo1 = operation.Document.GetObjectById(ObjectId.TryParse(operation.GetAttributes().GetTextAttribute(DocumentWrapper.ResourceKey05)));
      if (_mo1 != null)
      {
        // The object is cast with as, so a non-fragment gives null, and the path overrides below
        // are then skipped by their null check.
        Fragment3D _fr = _mo1 as Fragment3D;

        // This overwrites the material group found from the bolt fragment above.
        // materialGroupDetected is not changed here, so it can still say true while the group
        // comes from this fragment.
        result.SetMaterialGroup(AttributeChecker.GetTextValue(_fr, ResourceStrings.anK()));

        try
        {
          // A value that is not a ShapeKind2 name makes Enum.Parse throw. The kind then falls back
          // to Undefined instead of failing the whole read.
          result.SetKind((ShapeKind2)Enum.Parse(typeof(ShapeKind2), AttributeChecker.GetTextValue(_fr, ResourceStrings.ank())));
        }
        catch (Exception)
        {
          result.SetKind(ShapeKind2.Undefined);
        }

        // The variable value is cast to int, so any fractional part is dropped. The count then
        // picks which reads fill slots 1 and 2 further down.
        result.SetSpecificationEntryCount((int)AttributeChecker.GetVariableValue(_fr, ResourceStrings.anL(), false));
        result.SetPaintArea(AttributeChecker.GetVariableValue(_fr, ResourceStrings.anl(), false));

        // Five designations can have their path replaced in place through SetPath. Each needs its
        // flag true, a non-null designation and a non-empty attribute on this fragment.
        if (_fr != null)
        {
          // In-place SetPath also changes any other slot holding the same object. After Initialize
          // that applies to the assembly and structural element part slots.
          if (result.HasBuildingElementPartFragment() && result.BuildingElementPartDesignation() != null && !string.IsNullOrEmpty(AttributeChecker.GetTextValue(_fr, ResourceStrings.anM())))
            result.BuildingElementPartDesignation().SetPath(AttributeChecker.GetTextValue(_fr, ResourceStrings.anM()));
          if (result.HasPartFragment() && result.PartDesignation() != null && !string.IsNullOrEmpty(AttributeChecker.GetTextValue(_fr, ResourceStrings.anm())))
            result.PartDesignation().SetPath(AttributeChecker.GetTextValue(_fr, ResourceStrings.anm()));
          if (result.HasWorkshopPartFragment() && result.WorkshopPartDesignation() != null && !string.IsNullOrEmpty(AttributeChecker.GetTextValue(_fr, ResourceStrings.anN())))
            result.WorkshopPartDesignation().SetPath(AttributeChecker.GetTextValue(_fr, ResourceStrings.anN()));
          if (result.HasLoadBearingFragment() && result.LoadBearingDesignation() != null && !string.IsNullOrEmpty(AttributeChecker.GetTextValue(_fr, ResourceStrings.ann())))
            result.LoadBearingDesignation().SetPath(AttributeChecker.GetTextValue(_fr, ResourceStrings.ann()));
          if (result.HasBuildingStructureFragment() && result.BuildingStructureDesignation() != null && !string.IsNullOrEmpty(AttributeChecker.GetTextValue(_fr, ResourceStrings.anO())))
            result.BuildingStructureDesignation().SetPath(AttributeChecker.GetTextValue(_fr, ResourceStrings.anO()));
        }
      }

      // Three entries are read under two keys: ResourceKey05, ResourceKey11 with a suffix, and
      // ResourceKey11. A null read leaves the matching slot at its fresh Initialize entry.
      ItemStyle _fx = FragmentMath.ReadFragmentSettings(operation, DocumentWrapper.ResourceKey05);
      ItemStyle _fx1 = FragmentMath.ReadFragmentSettings(operation, DocumentWrapper.ResourceKey11 + ResourceStrings.ano());
      ItemStyle _fx2 = FragmentMath.ReadFragmentSettings(operation, DocumentWrapper.ResourceKey11);
      // Slot 0 always comes from ResourceKey05 when that read succeeds, whatever the count.
      if (_fx != null)
        result.SpecificationEntries()[0] = _fx;
      // With count 2, slot 1 takes the plain ResourceKey11 entry and slot 2 stays default. With
      // count 3, slot 1 takes the suffixed entry and slot 2 the plain one. With count 1, both stay
      // default.
      if (result.SpecificationEntryCount() == 2)
      {
        if (_fx2 != null)
          result.SpecificationEntries()[1] = _fx2;
      }
      else if (result.SpecificationEntryCount() == 3)
      {
        // Under count 3 the plain ResourceKey11 entry moves to slot 2, so the same read lands in a
        // different slot depending on the count.
        if (_fx1 != null)
          result.SpecificationEntries()[1] = _fx1;
        if (_fx2 != null)
          result.SpecificationEntries()[2] = _fx2;
      }
      // The kind comes only from the fragment attribute read above, or from the Initialize
      // default. UpdateKind is not called here.
      return result;
    }

    /// <summary>
    /// Определить и установить тип операции
    /// </summary>
    public void UpdateKind()
    {
      // The first slot whose kind is Secondary decides the result, checked in the order 0, 1, 2. An
      // inverted entry gives Rectangle; otherwise the result is Polygon.
      ShapeKind2 _h = ShapeKind2.Undefined;
      // When slots 0 and 1 are not Secondary, slot 2 is read, so the array must have at least
      // three slots or the index throws.
      if (SpecificationEntries()[0] != null && SpecificationEntries()[0].Kind == FragmentKind.Secondary)
        _h = SpecificationEntries()[0].Inverted ? ShapeKind2.Rectangle : ShapeKind2.Polygon;
      else if (SpecificationEntries()[1] != null && SpecificationEntries()[1].Kind == FragmentKind.Secondary)
        _h = SpecificationEntries()[1].Inverted ? ShapeKind2.Rectangle : ShapeKind2.Polygon;
      else if (SpecificationEntries()[2] != null && SpecificationEntries()[2].Kind == FragmentKind.Secondary)
        _h = SpecificationEntries()[2].Inverted ? ShapeKind2.Rectangle : ShapeKind2.Polygon;
      // When no slot is of kind Secondary, the result is Round if a part or workshop part fragment is
      // linked, and Square otherwise.
      if (_h == ShapeKind2.Undefined)
        _h = (HasPartFragment() || HasWorkshopPartFragment() ? ShapeKind2.Round : ShapeKind2.Square);
      // Example: no Secondary entry, the part flag false and the workshop part flag true gives
      // Round; with both flags false it gives Square.
      SetKind(_h);
    }
    /// <summary>
    /// Установить значения параметров выдавленной операции
    /// </summary>
    /// <param name="node"></param>
    public void AppendNodeContent(XmlNode node)
    {
      // Every field except the legacy flag and formatVersion returns to its default, so values
      // missing from the node take defaults rather than keeping earlier state.
      Initialize();

      // If the attribute is missing, GetNamedItem returns null and .Value throws. The empty catch
      // then keeps _r at its resource default.
      string _r = ResourceStrings.CachedText004();
      try
      {
        _r = node.Attributes.GetNamedItem(ResourceStrings.aNW()).Value;
      }
      catch
      {
      }
      // With formatVersion 1, any version text other than "1" marks the read as legacy, including
      // the resource default used when the attribute is missing.
      if (_r != formatVersion.ToString())
      {
        isLegacyFormat = true;
      }

      // A single enumerator serves whichever branch is chosen. A version matching neither branch
      // reads no children and leaves only the Initialize defaults.
      IEnumerator _e = node.ChildNodes.GetEnumerator();

      // && binds tighter than ||, so this branch runs for an empty version text or for the version
      // equal to xu. The second branch handles the version equal to xV.
      if (_r != null && _r.Length == 0 || _r == ResourceStrings.xu())
      {
        while (_e.MoveNext())
        {
          // Each child is matched by name against a fixed list. Unknown names are skipped, and a
          // repeated name overwrites the value read earlier.
          XmlNode _x = _e.Current as XmlNode;
          string _name = _x.Name;

          // In this format, boolean children are true only when their text equals zf exactly, and
          // the count uses the invariant culture. There are no children for load-bearing, building
          // structure, building element or structural element flags, kind, profile unit or paint
          // values, so those keep their defaults.
          if (_name == ResourceStrings.anP())
            SetMaterialGroup(_x.InnerText);
          else if (_name == ResourceStrings.afI())
            SetSheetThickness(double.Parse(_x.InnerText));
          else if (_name == ResourceStrings.py())
          {
            // Designations are nested: the first child named adI supplies the path and break
            // ignores any later ones. Without such a child, the slot keeps its Initialize value.
            foreach (XmlNode _child in _x)
            {
              if (_child.Name == ResourceStrings.adI())
              {
                SetBuildingElementPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_child.InnerText));
                break;
              }
            }
          }
          else if (_name == ResourceStrings.anW())
          {
            foreach (XmlNode _child in _x)
            {
              if (_child.Name == ResourceStrings.adI())
              {
                SetStructuralElementPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_child.InnerText));
                break;
              }
            }
          }
          else if (_name == ResourceStrings.anw())
          {
            foreach (XmlNode _child in _x)
            {
              if (_child.Name == ResourceStrings.adI())
              {
                SetComponentDesignation(DocumentValues.LoadDocumentInfoFromPath(_child.InnerText));
                break;
              }
            }
          }
          else if (_name == ResourceStrings.ahU())
          {
            // Children fill the entry slots in document order from index 0. Fewer than three leave
            // the remaining slots as fresh defaults; a fourth child would index past the
            // three-slot array and throw.
            int _i = 0;
            foreach (XmlNode _child in _x)
            {
              ItemStyle _fx = new ItemStyle();
              _fx.AppendNodeContent(_child);
              specificationEntries[_i] = _fx;
              _i = _i + 1;

              // One legacy entry is enough to mark the whole settings object as legacy.
              if (_fx.IsLegacyFormat)
                isLegacyFormat = true;
            }
          }
          else if (_name == ResourceStrings.anX())
          {
            foreach (XmlNode _child in _x)
            {
              if (_child.Name == ResourceStrings.adI())
              {
                SetAssemblyDesignation(DocumentValues.LoadDocumentInfoFromPath(_child.InnerText));
                break;
              }
            }
          }
          else if (_name == ResourceStrings.anx())
          {
            foreach (XmlNode _child in _x)
            {
              if (_child.Name == ResourceStrings.adI())
              {
                SetSubassemblyDesignation(DocumentValues.LoadDocumentInfoFromPath(_child.InnerText));
                break;
              }
            }
          }
          else if (_name == ResourceStrings.anq())
          {
            foreach (XmlNode _child in _x)
            {
              if (_child.Name == ResourceStrings.adI())
              {
                SetPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_child.InnerText));
                break;
              }
            }
          }
          else if (_name == ResourceStrings.anR())
          {
            foreach (XmlNode _child in _x)
            {
              if (_child.Name == ResourceStrings.adI())
              {
                SetWorkshopPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_child.InnerText));
                break;
              }
            }
          }
          else if (_name == ResourceStrings.ant())
            materialGroupDetected = _x.InnerText == ResourceStrings.zf() ? true : false;
          else if (_name == ResourceStrings.anL())
            specificationEntryCount = int.Parse(_x.InnerText, CultureInfo.InvariantCulture);
          else if (_name == ResourceStrings.aOB())
            hasBuildingElementPartFragment = _x.InnerText == ResourceStrings.zf() ? true : false;
          else if (_name == ResourceStrings.anY())
            hasStructuralElementPartFragment = _x.InnerText == ResourceStrings.zf() ? true : false;
          else if (_name == ResourceStrings.any())
            hasComponentFragment = _x.InnerText == ResourceStrings.zf() ? true : false;
          else if (_name == ResourceStrings.anZ())
            hasAssemblyFragment = _x.InnerText == ResourceStrings.zf() ? true : false;
          else if (_name == ResourceStrings.anz())
            hasSubassemblyFragment = _x.InnerText == ResourceStrings.zf() ? true : false;
          else if (_name == ResourceStrings.ans())
            hasPartFragment = _x.InnerText == ResourceStrings.zf() ? true : false;
          else if (_name == ResourceStrings.anT())
            hasWorkshopPartFragment = _x.InnerText == ResourceStrings.zf() ? true : false;
        }

        // This format stores no kind, so it is derived from the entries and flags just read.
        UpdateKind();
      }
      else if (_r == ResourceStrings.xV())
      {
        // In this format every value sits directly in the element text, designations included,
        // with no nested path child.
        while (_e.MoveNext())
        {
          XmlNode _x = _e.Current as XmlNode;
          string _name = _x.Name;

          // Numbers are parsed with NumberStyles.Any and the invariant culture, so "12.5" gives
          // 12.5 whatever the current culture is. Boolean children here are true only when their
          // text equals anf, and all eleven flags are read.
          if (_name == ResourceStrings.anP())
            SetMaterialGroup(_x.InnerText);
          else if (_name == ResourceStrings.afI())
            SetSheetThickness(double.Parse(_x.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
          else if (_name == ResourceStrings.adi())
          {
            // Only the five known names are accepted. Unknown text leaves the kind at the Round
            // default set by Initialize.
            if (_x.InnerText == ShapeKind2.Undefined.ToString())
              kind = ShapeKind2.Undefined;
            else if (_x.InnerText == ShapeKind2.Round.ToString())
              kind = ShapeKind2.Round;
            else if (_x.InnerText == ShapeKind2.Square.ToString())
              kind = ShapeKind2.Square;
            else if (_x.InnerText == ShapeKind2.Rectangle.ToString())
              kind = ShapeKind2.Rectangle;
            else if (_x.InnerText == ShapeKind2.Polygon.ToString())
              kind = ShapeKind2.Polygon;
          }
          else if (_name == ResourceStrings.anp())
            SetLoadBearingDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.anQ())
            SetBuildingStructureDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.anr())
            SetBuildingElementDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.anS())
            SetStructuralElementDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.py())
            SetBuildingElementPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.adq())
            SetProfileUnit(_x.InnerText);
          else if (_name == ResourceStrings.anU())
            SetPaintThickness(double.Parse(_x.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
          else if (_name == ResourceStrings.anv())
            SetPaintArea(double.Parse(_x.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
          else if (_name == ResourceStrings.anW())
            SetStructuralElementPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.anw())
            SetComponentDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.ahU())
          {
            // The entry container is read exactly as in the first format: in order, at most three
            // children, and the legacy state is propagated.
            int _i = 0;
            foreach (XmlNode _x1 in _x)
            {
              ItemStyle _fx = new ItemStyle();
              _fx.AppendNodeContent(_x1);
              specificationEntries[_i] = _fx;
              _i = _i + 1;

              if (_fx.IsLegacyFormat)
                isLegacyFormat = true;
            }
          }
          else if (_name == ResourceStrings.anX())
            SetAssemblyDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.anx())
            SetSubassemblyDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.anq())
            SetPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.anR())
            SetWorkshopPartDesignation(DocumentValues.LoadDocumentInfoFromPath(_x.InnerText));
          else if (_name == ResourceStrings.ant())
            materialGroupDetected = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.anL())
            specificationEntryCount = int.Parse(_x.InnerText, CultureInfo.InvariantCulture);
          else if (_name == ResourceStrings.anu())
            hasLoadBearingFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.anV())
            hasBuildingStructureFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.aOA())
            hasBuildingElementFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.aOa())
            hasStructuralElementFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.aOB())
            hasBuildingElementPartFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.anY())
            hasStructuralElementPartFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.any())
            hasComponentFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.anZ())
            hasAssemblyFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.anz())
            hasSubassemblyFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.ans())
            hasPartFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
          else if (_name == ResourceStrings.anT())
            hasWorkshopPartFragment = _x.InnerText == ResourceStrings.anf() ? true : false;
        }
      }
    }

    /// <summary>
    /// Writes all settings as one new element, named aOb plus the suffix, appended as the last
    /// child of node. Its elements are created through node.OwnerDocument, so node must belong to a
    /// document.
    /// </summary>
    public void AppendElement(XmlNode node, string suffix = "")
    {
      // Child elements are created up front. Those whose value is null are never appended and are
      // simply dropped.
      XmlNode _x0 = node.OwnerDocument.CreateElement(ResourceStrings.aOb() + suffix);

      // The version attribute carries formatVersion, and AppendNodeContent compares it to decide
      // between the legacy flag and a format branch.
      XmlAttribute _xm = node.OwnerDocument.CreateAttribute(ResourceStrings.aNW());

      XmlNode _x1 = node.OwnerDocument.CreateElement(ResourceStrings.afI());
      XmlNode _x2 = node.OwnerDocument.CreateElement(ResourceStrings.adi());
      XmlNode _x3 = node.OwnerDocument.CreateElement(ResourceStrings.anp());
      XmlNode _x4 = node.OwnerDocument.CreateElement(ResourceStrings.anQ());
      XmlNode _x5 = node.OwnerDocument.CreateElement(ResourceStrings.aOC());
      XmlNode _x6 = node.OwnerDocument.CreateElement(ResourceStrings.aOc());
      XmlNode _x7 = node.OwnerDocument.CreateElement(ResourceStrings.py());
      XmlNode _x8 = node.OwnerDocument.CreateElement(ResourceStrings.adq());
      XmlNode _xa = node.OwnerDocument.CreateElement(ResourceStrings.anW());
      XmlNode _xb = node.OwnerDocument.CreateElement(ResourceStrings.anw());
      XmlNode _xc = node.OwnerDocument.CreateElement(ResourceStrings.ahU());
      XmlNode _xd = node.OwnerDocument.CreateElement(ResourceStrings.anX());
      XmlNode _xe = node.OwnerDocument.CreateElement(ResourceStrings.anx());
      XmlNode _xf = node.OwnerDocument.CreateElement(ResourceStrings.anq());
      XmlNode _xg = node.OwnerDocument.CreateElement(ResourceStrings.anR());
      XmlNode _xh = node.OwnerDocument.CreateElement(ResourceStrings.ant());
      XmlNode _xi = node.OwnerDocument.CreateElement(ResourceStrings.anL());
      XmlNode _xj = node.OwnerDocument.CreateElement(ResourceStrings.anu());
      XmlNode _xk = node.OwnerDocument.CreateElement(ResourceStrings.anV());
      XmlNode _xl = node.OwnerDocument.CreateElement(ResourceStrings.aOA());
      XmlNode _xm_ = node.OwnerDocument.CreateElement(ResourceStrings.aOa());
      XmlNode _xn = node.OwnerDocument.CreateElement(ResourceStrings.aOB());
      XmlNode _xo = node.OwnerDocument.CreateElement(ResourceStrings.anY());
      XmlNode _xp = node.OwnerDocument.CreateElement(ResourceStrings.any());
      XmlNode _xq = node.OwnerDocument.CreateElement(ResourceStrings.anZ());
      XmlNode _xr = node.OwnerDocument.CreateElement(ResourceStrings.anz());
      XmlNode _xs = node.OwnerDocument.CreateElement(ResourceStrings.ans());
      XmlNode _xt = node.OwnerDocument.CreateElement(ResourceStrings.anT());

      // The invariant culture keeps the version text fixed at "1".
      _xm.InnerText = formatVersion.ToString(CultureInfo.InvariantCulture);
      _x0.Attributes.Append(_xm);

      // The invariant culture writes 12.5 as "12.5", which the invariant parse in
      // AppendNodeContent's second branch reads back unchanged.
      _x1.InnerText = sheetThickness.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_x1);

      // The kind is written as its enum name, one of the five names the second branch matches.
      _x2.InnerText = kind.ToString();
      _x0.AppendChild(_x2);

      // A designation is written only when its slot is non-null, as the text of GetLabel().
      if (loadBearingDesignation != null)
      {
        _x3.InnerText = loadBearingDesignation.GetLabel().ToString();
        _x0.AppendChild(_x3);
      }
      if (buildingStructureDesignation != null)
      {
        _x4.InnerText = buildingStructureDesignation.GetLabel().ToString();
        _x0.AppendChild(_x4);
      }
      if (buildingElementDesignation != null)
      {
        _x5.InnerText = buildingElementDesignation.GetLabel().ToString();
        _x0.AppendChild(_x5);
      }
      if (structuralElementDesignation != null)
      {
        _x6.InnerText = structuralElementDesignation.GetLabel().ToString();
        _x0.AppendChild(_x6);
      }
      if (buildingElementPartDesignation != null)
      {
        _x7.InnerText = buildingElementPartDesignation.GetLabel().ToString();
        _x0.AppendChild(_x7);
      }
      // The unit is skipped when it equals the Initialize default.
      if (profileUnit != ResourceStrings.CachedText004())
      {
        _x8.InnerText = profileUnit;
        _x0.AppendChild(_x8);
      }
      if (structuralElementPartDesignation != null)
      {
        _xa.InnerText = structuralElementPartDesignation.GetLabel().ToString();
        _x0.AppendChild(_xa);
      }
      if (componentDesignation != null)
      {
        _xb.InnerText = componentDesignation.GetLabel().ToString();
        _x0.AppendChild(_xb);
      }
      // Each non-null entry writes its own element into the container. The container is appended
      // even when all three slots are null, so readers see it empty.
      if (specificationEntries[0] != null)
        specificationEntries[0].AppendElement(_xc, ResourceStrings.CachedText004());
      if (specificationEntries[1] != null)
        specificationEntries[1].AppendElement(_xc, ResourceStrings.CachedText004());
      if (specificationEntries[2] != null)
        specificationEntries[2].AppendElement(_xc, ResourceStrings.CachedText004());
      _x0.AppendChild(_xc);

      // The last four designations follow the same rule: they are written only when non-null.
      if (assemblyDesignation != null)
      {
        _xd.InnerText = assemblyDesignation.GetLabel().ToString();
        _x0.AppendChild(_xd);
      }
      if (subassemblyDesignation != null)
      {
        _xe.InnerText = subassemblyDesignation.GetLabel().ToString();
        _x0.AppendChild(_xe);
      }
      if (partDesignation != null)
      {
        _xf.InnerText = partDesignation.GetLabel().ToString();
        _x0.AppendChild(_xf);
      }
      if (workshopPartDesignation != null)
      {
        _xg.InnerText = workshopPartDesignation.GetLabel().ToString();
        _x0.AppendChild(_xg);
      }

      // Boolean.ToString writes "True" or "False". The readers compare that text with zf or anf.
      _xh.InnerText = materialGroupDetected.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xh);
      _xi.InnerText = specificationEntryCount.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xi);
      _xj.InnerText = hasLoadBearingFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xj);
      _xk.InnerText = hasBuildingStructureFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xk);
      _xl.InnerText = hasBuildingElementFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xl);
      _xm_.InnerText = hasStructuralElementFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xm_);
      _xn.InnerText = hasBuildingElementPartFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xn);
      _xo.InnerText = hasStructuralElementPartFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xo);
      _xp.InnerText = hasComponentFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xp);
      _xq.InnerText = hasAssemblyFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xq);
      _xr.InnerText = hasSubassemblyFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xr);
      _xs.InnerText = hasPartFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xs);
      _xt.InnerText = hasWorkshopPartFragment.ToString(CultureInfo.InvariantCulture);
      _x0.AppendChild(_xt);

      // The element is attached only after all its children are built, so node never holds a
      // half-filled element.
      node.AppendChild(_x0);
    }

    /// <summary>
    /// Returns false for null. Otherwise every scalar, flag and designation label must match, and
    /// only then are the entries compared slot by slot.
    /// </summary>
    public bool IsEqualTo(FragmentSettings other)
    {
      if (other == null)
        return false;
      // Doubles count as equal within 0.00001: 12 and 12.000005 match, while 12 and 12.00002 do
      // not.
      double s = 0.00001;

      // Designations are compared through GetLabel with ?., so two null slots give null on both
      // sides and count as equal, while a null slot against a non-null one depends on what
      // GetLabel returns.
      bool t = (MaterialGroup() == other.MaterialGroup() && Math.Abs(PaintThickness() - other.PaintThickness()) < s && Math.Abs(PaintArea() - other.PaintArea()) < s && Kind() == other.Kind()
        && Math.Abs(SheetThickness() - other.SheetThickness()) < s && ProfileUnit() == other.ProfileUnit() && IsMaterialGroupDetected() == other.IsMaterialGroupDetected() && SpecificationEntryCount() == other.SpecificationEntryCount()
        && HasPartFragment() == other.HasPartFragment() && HasWorkshopPartFragment() == other.HasWorkshopPartFragment() && HasBuildingElementFragment() == other.HasBuildingElementFragment() && HasStructuralElementFragment() == other.HasStructuralElementFragment()
        && HasAssemblyFragment() == other.HasAssemblyFragment() && HasSubassemblyFragment() == other.HasSubassemblyFragment() && HasStructuralElementPartFragment() == other.HasStructuralElementPartFragment() && HasComponentFragment() == other.HasComponentFragment()
        && HasBuildingElementPartFragment() == other.HasBuildingElementPartFragment() && HasLoadBearingFragment() == other.HasLoadBearingFragment() && HasBuildingStructureFragment() == other.HasBuildingStructureFragment()
        && PartDesignation()?.GetLabel() == other.PartDesignation()?.GetLabel() && WorkshopPartDesignation()?.GetLabel() == other.WorkshopPartDesignation()?.GetLabel()
        && LoadBearingDesignation()?.GetLabel() == other.LoadBearingDesignation()?.GetLabel() && BuildingStructureDesignation()?.GetLabel() == other.BuildingStructureDesignation()?.GetLabel()
        && BuildingElementPartDesignation()?.GetLabel() == other.BuildingElementPartDesignation()?.GetLabel() && StructuralElementPartDesignation()?.GetLabel() == other.StructuralElementPartDesignation()?.GetLabel()
        && ComponentDesignation()?.GetLabel() == other.ComponentDesignation()?.GetLabel() && AssemblyDesignation()?.GetLabel() == other.AssemblyDesignation()?.GetLabel()
        && SubassemblyDesignation()?.GetLabel() == other.SubassemblyDesignation()?.GetLabel() && BuildingElementDesignation()?.GetLabel() == other.BuildingElementDesignation()?.GetLabel()
        && StructuralElementDesignation()?.GetLabel() == other.StructuralElementDesignation()?.GetLabel()
        && SpecificationEntries().Length == other.SpecificationEntries().Length);
      // The entries are checked only when everything else matched and the lengths agree. Because
      // of short-circuit &&, the first mismatching slot keeps the result false.
      if (t)
        for (int u = 0; u < SpecificationEntries().Length; u++)
          t = t && SpecificationEntries()[u] == other.SpecificationEntries()[u];

      // The result stays true only if every check above passed.
      return t;
    }
  }
}
