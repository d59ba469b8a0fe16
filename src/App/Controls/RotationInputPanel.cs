using System;
using System.Windows.Forms;

namespace App.Controls
{
	/// <summary>
	/// Компонент для общего задания угла поворота сечения
	/// </summary>
	public partial class RotationInputPanel : UserControl
	{
		/// <summary>
		/// Событие, произошедшее при изменении состояния галочки автоматического расчета угла
		/// </summary>
		public event EventHandler AutomaticChanged;

		/// <summary>
		/// Событие, произошедшее при изменении угла
		/// </summary>
		public event EventHandler RotationValueChanged;

		/// <summary>
		/// Событие, произошедшее при изменении длины
		/// </summary>
		public event EventHandler LengthValueChanged;

		/// <summary>
		/// Состояние чекбокс
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the automatic state")]
		[System.ComponentModel.DisplayName("Automatic Enabled")]
		[System.ComponentModel.Category("RotationControl")]
		public bool AutomaticEnabled
		{
			get
			{
				return this.checkBox.Checked;
			}
			set
			{
				// Setting a different value raises CheckedChanged and so AutomaticChanged, the
				// same as a user click.
				this.checkBox.Checked = value;
			}
		}

		/// <summary>
		/// Значение угла
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the rotation value")]
		[System.ComponentModel.DisplayName("Rotation Value")]
		[System.ComponentModel.Category("RotationControl")]
		public double RotationValue
		{
			get
			{
				return this.textBoxWindowAngleALX.Value();
			}
			set
			{
				// The angle is written with the NumberFormat resource string. The length setter
				// uses the default ToString of the current culture.
				this.textBoxWindowAngleALX.Text = value.ToString(global::Localization2.ResourceStrings.NumberFormat());
			}
		}

		/// <summary>
		/// Значение длины
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the length value")]
		[System.ComponentModel.DisplayName("Length Value")]
		[System.ComponentModel.Category("RotationControl")]
		public double LengthValue
		{
			get
			{
				return this.textBoxWindowAngleALY.Value();
			}
			set
			{
				this.textBoxWindowAngleALY.Text = value.ToString();
			}
		}
		/// <summary>
		/// Конструктор компонента
		/// </summary>
		public RotationInputPanel()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Метод, выполняемый при изменении состояния галочки автоматического расчета угла
		/// </summary>
		/// <param name="sender">объект</param>
		/// <param name="e">параметры события</param>
		private void AcceptWindowAngleCheckBoxChanged(object sender, EventArgs e)
		{
			// These handlers pass on the inner control's event arguments with the panel as sender,
			// so subscribers never see the inner controls.
			this.AutomaticChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Метод, выполняемый при изменении заначения угла
		/// </summary>
		/// <param name="sender">объект</param>
		/// <param name="e">параметры события</param>
		private void AngleWindowALXValueChanged(object sender, EventArgs e)
		{
			this.RotationValueChanged?.Invoke(this, e);
		}

		private void AngleWindowALYValueChanged(object sender, EventArgs e)
		{
			this.LengthValueChanged?.Invoke(this, e);
		}
	}
}
