/*
 * Holds three groups of types: ObjektKurve2D, a tagged holder for either a 2D point or a segment;
 * Tolerances, static settings of which four are observed values; and ObservedValue with typed
 * subclasses that store a value and raise a change event carrying the old and new value. The
 * Tolerances fields are created through implicit conversions from plain literals, each making a
 * new observed instance, assigning Wert and naming it from ac.Formatter.C(). Handlers can only
 * attach after that, so the assignment made during conversion reaches none.
 */
using System;
using System.Runtime;
using TFlex.Drawing;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Core
{
  /// <summary>
  /// The Definieren overloads set the type tag and one field only; the other field keeps what was
  /// stored before, so Typ tells which getter holds current data.
  /// </summary>
  public class ObjektKurve2D
  {
    #region Felder

    TFlex.Drawing.Point PunktStart;
    Geometry2.Segment2 LiniensegmentSpline2D;

    EnumKurveKooTyp KurveKooTyp;

    #endregion
    #region Konstruktoren

    public ObjektKurve2D()
    {
      // Until a Definieren call, Typ reports Ungültig and both getters return unset field values.
      KurveKooTyp = EnumKurveKooTyp.Ungültig;
    }

    #endregion
    #region ''get set Methoden''

    /// <summary>
    /// Punkt definition
    /// </summary>
    /// <param name="value"></param>
    public void Definieren(TFlex.Drawing.Point value)
    {
      KurveKooTyp = EnumKurveKooTyp.Punkt2D;
      PunktStart = value;
    }
    /// <summary>
    /// Punkt definition
    /// </summary>
    public void Definieren(double ptX, double ptY)
    {
      KurveKooTyp = EnumKurveKooTyp.Punkt2D;
      PunktStart = new TFlex.Drawing.Point(ptX, ptY);
    }

    public void Definieren(Geometry2.Segment2 ebeneB)
    {
      KurveKooTyp = EnumKurveKooTyp.Kurve2D;
      LiniensegmentSpline2D = ebeneB;
    }
    public void Definieren(double ptAxB, double ptAyB, double ptBxB, double ptByB)
    {
      KurveKooTyp = EnumKurveKooTyp.Kurve2D;
      LiniensegmentSpline2D = new Geometry2.Segment2(new TFlex.Drawing.Point(ptAxB, ptAyB), new TFlex.Drawing.Point(ptBxB, ptByB));
    }

    public TFlex.Drawing.Point StartPunkt()
    {
      return PunktStart;
    }

    public Geometry2.Segment2 Segment()
    {
      return LiniensegmentSpline2D;
    }

    public EnumKurveKooTyp Typ()
    {
      return KurveKooTyp;
    }
    #endregion


    public enum EnumKurveKooTyp
    {
      Ungültig = 0,
      Punkt2D = 1,
      Kurve2D = 2,
    }
  }


}

namespace Core
{
  [Obsolete("muss neu strukturiert werden")]
  public static class Tolerances
  {
    public enum Auswahl
    {
      /// <summary>
      /// es wird nicht abgeglichen
      /// </summary>
      IgnoreCheck = 0,

      /// <summary>
      /// der atr bekommt die Member Methoden check value eingespeisst
      /// </summary>
      StandartCheck = 1,

      /// <summary>
      /// wird  mitten im Programlauf umgeschaltet muss der Atribut auf die momentane Richtung Synchronisiert werden
      /// </summary>
      OverSeeAllesProgramSynchron = 2,
    }

    /// <summary>
    /// Never assigned here, so as an enum it starts at 0, which is IgnoreCheck.
    /// </summary>
    static Tolerances.Auswahl Klassenfeld;

    public static Tolerances.Auswahl KlassenPropertieOrientierung
    {
      get
      {
        return Klassenfeld;
      }
      set
      {
        Klassenfeld = value;
      }
    }

    public static ObservedBool horizontal = false;
    public static ObservedDouble fstna = 1e-05;
    public static ObservedDouble GestreckteStrecke = 0.001;
    /// <summary>
    /// The only observed field not renamed in the static constructor below.
    /// </summary>
    public static ObservedDouble KenngrößeEbene = 1000d;

    static Tolerances()
    {
      // Static field initializers run before this body, so these names replace the ones given
      // during conversion.
      horizontal.Name = ac.Formatter.C();
      fstna.Name = ac.Formatter.C();
      GestreckteStrecke.Name = ac.Formatter.C();
    }
  }
}

namespace Core
{
  [Obsolete("muss neu strukturiert werden")]
  public abstract class ObservedValue<T0>
  {
    #region Felder Parameter

    /// <summary>
    /// Starts true; while it stays true every assignment to Wert notifies, including one storing an
    /// equal value.
    /// </summary>
    protected bool EventAbGleich = true;

    #endregion
    #region Felder geschützt
    string _name;

    T0 wert;

    #endregion
    #region Konstruktoren

    public ObservedValue(string cBName)
    {
      _name = cBName;
    }

    #endregion
    #region get set 

    public delegate void DelegateOfSettingsAberIMain(T0 lastValue, T0 newValue);

    /// <summary>
    /// Each subclass declares its own field-like override of this event, because such an event can
    /// only be raised inside its declaring class; WertGeaendertMelden is the hook through which the
    /// base setter reaches it.
    /// </summary>
    public abstract event DelegateOfSettingsAberIMain GeänderterWert;

    protected abstract void WertGeaendertMelden(T0 lastValue, T0 value);

    /// <summary>
    /// Name des Feldes
    /// </summary>
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        this._name = value;
      }
    }

    /// <summary>
    /// Beim Einstellen des Wertes wird die Änderung gemeldet, solange der Abgleich aktiv ist.
    /// </summary>
    public T0 Wert
    {
      get
      {
        return wert;
      }
      set
      {
        // The old value is captured before overwriting so handlers receive both; the new value is
        // stored even when notification is off.
        T0 lastValue = wert;
        wert = value;
        if(EventAbGleich)
        {
          WertGeaendertMelden(lastValue, wert);
        }
      }
    }

    #endregion
  }

  public class ObservedBool : ObservedValue<bool>
  {
    public override event DelegateOfSettingsAberIMain GeänderterWert;

    public ObservedBool(string name = "")
      : base(name)
    {
    }

    /// <summary>
    /// der Wert hat sich geändert
    /// </summary>
    /// <param name="lastValue">wert vor der änderung</param>
    /// <param name="value">neuer wert</param>
    protected override void WertGeaendertMelden(bool lastValue, bool value)
    {
      // With no subscriber the event is null and the change passes without a call.
      if(GeänderterWert != null)
      {
        GeänderterWert(lastValue, value);
      }
    }

    public static implicit operator ObservedBool(bool value)
    {
      ObservedBool me = new ObservedBool(ac.Formatter.C());

      me.Wert = value;
      return me;
    }
  }

  public class ObservedDirection : ObservedValue<TFlex.Model.Model3D.Geometry.Direction>
  {
    public override event DelegateOfSettingsAberIMain GeänderterWert;

    public ObservedDirection(string name = "")
      : base(name)
    {
    }

    protected override void WertGeaendertMelden(TFlex.Model.Model3D.Geometry.Direction lastValue, TFlex.Model.Model3D.Geometry.Direction value)
    {
      if(GeänderterWert != null)
      {
        GeänderterWert(lastValue, value);
      }
    }

    public static implicit operator ObservedDirection(TFlex.Model.Model3D.Geometry.Direction value)
    {
      ObservedDirection me = new ObservedDirection(ac.Formatter.C());

      me.Wert = value;
      return me;
    }

    /// <summary>
    /// Reads Wert directly; a null ObservedDirection throws here.
    /// </summary>
    public static implicit operator TFlex.Model.Model3D.Geometry.Direction(ObservedDirection value)
    {
      return value.Wert;
    }
  }

  public class ObservedDouble : ObservedValue<double>
  {
    public override event DelegateOfSettingsAberIMain GeänderterWert;

    public ObservedDouble(string name = "")
      : base(name)
    {
    }

    /// <summary>
    /// Meldet den geänderten Wert
    /// </summary>
    /// <param name="lastValue">vorheriger wert</param>
    /// <param name="value">neuer wert</param>
    protected override void WertGeaendertMelden(double lastValue, double value)
    {
      if(GeänderterWert != null)
      {
        GeänderterWert(lastValue, value);
      }
    }

    public static implicit operator ObservedDouble(double value)
    {
      ObservedDouble me = new ObservedDouble(ac.Formatter.C());

      me.Wert = value;
      return me;
    }

    /// <summary>
    /// Lets an ObservedDouble stand wherever a double is expected, as the Tolerances fields are
    /// used; a null instance throws.
    /// </summary>
    public static implicit operator double(ObservedDouble value)
    {
      return value.Wert;
    }
  }

  public class ObservedInt : ObservedValue<int>
  {
    public override event DelegateOfSettingsAberIMain GeänderterWert;

    public ObservedInt(string name = "")
      : base(name)
    {
    }

    protected override void WertGeaendertMelden(int lastValue, int value)
    {
      if(GeänderterWert != null)
      {
        GeänderterWert(lastValue, value);
      }
    }

    /// <summary>
    /// Only the conversion into ObservedInt exists; reading the number back goes through Wert.
    /// </summary>
    public static implicit operator ObservedInt(int value)
    {
      ObservedInt me = new ObservedInt(ac.Formatter.C());

      me.Wert = value;
      return me;
    }
  }

  public class ObservedString : ObservedValue<string>
  {
    public override event DelegateOfSettingsAberIMain GeänderterWert;

    public ObservedString(string name = "")
      : base(name)
    {
    }

    /// <summary>
    /// Unlike the other subclasses it has no implicit conversion, so instances come from the
    /// constructor.
    /// </summary>
    protected override void WertGeaendertMelden(string lastValue, string value)
    {
      if(GeänderterWert != null)
      {
        GeänderterWert(lastValue, value);
      }
    }
  }

}
