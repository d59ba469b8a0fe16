/*
 * Wraps an ElementKind and maps between it and its display name. The string constructor scans the
 * enum's values in Enum.GetValues order and keeps the first whose display name equals the input.
 * With no match, the kind stays default(ElementKind), the enum's zero value.
 */
using System;
using a;

namespace App.Controls
{
  public class OperationType
  {
    private ElementKind kind;
    private string text;

    public ElementKind Kind() => this.kind;

    private void SetKind(ElementKind value) => this.kind = value;

    public string Text() => this.text;

    private void SetText(string value) => this.text = value;

    public string DisplayName() => KindFormatter.GetDisplayName(this.Kind());

    public OperationType(ElementKind kind) => this.SetKind(kind);

    public OperationType(string displayName)
    {
      ElementKind found = default (ElementKind);
      foreach (ElementKind candidate in (ElementKind[]) Enum.GetValues(typeof (ElementKind)))
      {
        if (displayName == KindFormatter.GetDisplayName(candidate))
        {
          found = candidate;
          break;
        }
      }
      this.SetKind(found);
    }
  }
}
