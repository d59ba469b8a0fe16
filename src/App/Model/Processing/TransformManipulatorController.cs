using System;
using System.Collections.Generic;
using System.Linq;
using Fragments;
using Localization;

namespace App.Model.Processing
{
	using TFlex;
	using TFlex.Model;
	using TFlex.Model.Model3D;
	using TFlex.Model.Model3D.Geometry;
	using TFlex.Model.Model3D.Visual;
	using TFlex.Model.Model3D.Visual.Manipulators;

	/// <summary>
	/// Ручка перемещения для параметрических объектов
	/// </summary>
	public class TransformManipulatorController : IDisposable
	{
		ObjectTransformManipulator manipulator = null;
		/// <summary>
		/// Станция на манипуляторе
		/// </summary>
		ILcsHolder holder = null;
		/// <summary>
		/// Список станций для применения трансформаций
		/// </summary>
		List<ILcsHolder> trackedObjects = new List<ILcsHolder>();
		/// <summary>
		/// Диалоговое окно трансформаций
		/// </summary>
		TFlex.Command.Object3dTransformationForm transformationForm = null;

		/// <summary>
		/// Трансформации изменены
		/// </summary>
		public event EventHandler Changed;

		public TransformManipulatorController(ILcsHolder station)
		{
			holder = station;
		}
		/// <summary>
		/// Показать манипулятор
		/// </summary>
		public void AttachManipulator()
		{
			if (holder != null && holder.GetLcs() != null)
			{
				manipulator = new ObjectTransformManipulator();
				// Edits made by dragging come through ModificationEnqueued and
				// ModificationCommited, which apply them to the document.
				manipulator.UseDynamicEditor = true;
				manipulator.ModificationEnqueued += new EventHandler<TFlex.Model.Model3D.Visual.Manipulators.ModificationEnqueuedEventArgs>(OnModificationEnqueued);
				manipulator.ModificationCommited += new EventHandler<TFlex.Model.Model3D.Visual.Manipulators.ModificationCommitedEventArgs>(OnModificationCommited);
				manipulator.SetObject(holder.GetLcs());
				// The same system is set as object and parent, so the handle sits in the holder's
				// own coordinates.
				manipulator.SetParentObject(holder.GetLcs());
				manipulator.Visible = true;
			}
		}
		/// <summary>
		/// Выполнено изменение трансформаций обработка завершена
		/// </summary>
		void OnModificationCommited(object sender, TFlex.Model.Model3D.Visual.Manipulators.ModificationCommitedEventArgs e)
		{
			// Changes from the handle are committed first, so the panel, the tracked stations and
			// the handle below all read the finished state.
			if (holder != null && holder.GetLcs() != null) holder.GetLcs().Document.ApplyChanges();
			// обновить панель трансформаций
			if (transformationForm != null) transformationForm.Update();

			// обновить связанные станции
			ApplyToTrackedObjects();
			// обновить манипулятор
			RefreshManipulator();
			// событие
			if (this.Changed != null) Changed(this, null);
		}
		/// <summary>
		/// Выполнено изменение трансформаций требуется обработка изменений
		/// </summary>
		void OnModificationEnqueued(object sender, TFlex.Model.Model3D.Visual.Manipulators.ModificationEnqueuedEventArgs e)
		{
			// обработка изменения координат курсором
			if (holder != null && holder.GetLcs() != null) holder.GetLcs().Document.ApplyChanges();
		}
		/// <summary>
		/// Окно для управления трансформациями
		/// </summary>
		public TFlex.Command.Object3dTransformationForm CreateTransformationForm()
		{
			if (holder != null && holder.GetLcs() != null)
			{
				// Панель трансформаций
				transformationForm = new TFlex.Command.Object3dTransformationForm(holder.GetLcs());
				transformationForm.Caption = ResourceStrings2.Message162();
				// Перемещение станции
				transformationForm.Changed += new EventHandler<TFlex.Command.Object3dTransformationForm.ChangedEventArgs>(OnTransformationFormChanged);
			}
			return transformationForm;
		}
		/// <summary>
		/// создание трансформаций
		/// </summary>
		void OnTransformationFormChanged(object sender, TFlex.Command.Object3dTransformationForm.ChangedEventArgs e)
		{
			// Перемещение станции
			if (holder != null && holder.GetLcs() != null)
			{
				// применить трансформации с панели
				if (transformationForm != null) transformationForm.ApplyTransformation(holder.GetLcs());

				// Committed before the handle and the tracked stations are refreshed, so both read
				// the new position.
				holder.GetLcs().Document.ApplyChanges();

				// обновить манипулятор
				RefreshManipulator();
				// обновить связанные станции
				ApplyToTrackedObjects();
			}
		}
		/// <summary>
		/// Добавить станцию для применения трансформаций
		/// </summary>
		public void TrackObject(ILcsHolder station)
		{
			// Stations are tracked only while the panel exists, because the transformation copied
			// to them is taken from the panel.
			if (transformationForm != null)
			{
				// The manipulator holder and duplicates are skipped so the transformation is never
				// applied twice to the same station or back onto its own source.
				if (holder != station && !trackedObjects.Contains(station)) trackedObjects.Add(station);
				// применить трансформацию к станциям
				ApplyToTrackedObjects();
			}
		}
		/// <summary>
		/// Заменяет станцию манипулятора после изменения
		/// </summary>
		public void ReplaceTrackedObject(ILcsHolder station)
		{
			// Does nothing until the panel exists, so swaps made before CreateTransformationForm
			// are dropped.
			if (transformationForm == null) return;
			// применить изменения на станции манипулятора
			if (this.holder.GetOperation().ObjectId == station.GetOperation().ObjectId)
			{
				// The manipulator holder is matched by operation id, not by reference, so a
				// regenerated holder for the same operation takes over the handle and the panel.
				holder = station;
				if (manipulator != null)
				{
					manipulator.SetObject(holder.GetLcs());
					manipulator.SetParentObject(holder.GetLcs());
				}
				if (transformationForm != null) transformationForm.Update(holder.GetLcs());
			}
			else
			{
				// заменить станцию в списке
				for (int ii = 0; ii < trackedObjects.Count; ii++)
				{
					// Every tracked entry with the same operation id is replaced; a station with
					// no match is not added.
					if (this.trackedObjects[ii].GetOperation().ObjectId == station.GetOperation().ObjectId) trackedObjects[ii] = station;
				}
			}
		}
		/// <summary>
		/// Применить трансформацию к списку станций
		/// </summary>
		void ApplyToTrackedObjects()
		{
			if (transformationForm == null) return;

			// сбросить трансформации и применить текущие
			foreach (ILcsHolder st3d in trackedObjects)
			{
				// Old groups are cleared first so that each pass rebuilds the station's
				// transformation from the panel; without this, every refresh would stack one more
				// copy.
				st3d.GetLcs().Transformations.DeleteAllBaseTransfGroups();
				st3d.GetLcs().Transformations.SourceCSType = TransformationLCSType.ObjecCS3;
				st3d.GetLcs().Transformations.AddBaseTransfGroup();
				// Adds the panel's current transformation to the empty group created just above.
				if (transformationForm != null) transformationForm.ApplyTransformation(st3d.GetLcs());
				// обновить фрагмент станции
				st3d.RefreshFragment(false);
			}

			// обновить параметры
			// на вкладке Параметры объекта, после применения трансформаций
			if (transformationForm != null) transformationForm.Update();

			// Relies on holder being non-null, which every caller has already checked.
			holder.GetLcs().Document.ApplyChanges();

			// событие
			if (this.Changed != null) Changed(this, null);
		}

		/// <summary>
		/// Сбросить и заново применить трансформации станции на манипуляторе
		/// </summary>
		public void ResetTransformation()
		{
			if (transformationForm != null && holder != null && holder.GetLcs() != null)
			{
				// сбросить трансформации
				holder.GetLcs().Transformations.DeleteAllBaseTransfGroups();
				// Same reset as for tracked stations: one empty group in the object system, then
				// the panel's transformation is applied again.
				holder.GetLcs().Transformations.SourceCSType = TransformationLCSType.ObjecCS3;
				holder.GetLcs().Transformations.AddBaseTransfGroup();

				// применить трансформации
				transformationForm.ApplyTransformation(holder.GetLcs());
				// обновить связанные станции
				ApplyToTrackedObjects();
				// обновить манипулятор
				RefreshManipulator();
			}
		}
		/// <summary>
		/// Поворот вдоль оси
		/// </summary>
		public void AddRotation(TransformationCoordinate coordinate, TFlex.Model.Parameter angle)
		{
			if (holder != null && holder.GetLcs() != null)
			{
				// создать базовые трансформации
				if (holder.GetLcs().Transformations.GetBaseTransfCount() == 0)
				{
					// The new step always goes into the last group, so at least one group has to
					// exist.
					holder.GetLcs().Transformations.AddBaseTransfGroup();
				}

				// Задать трансформацию
				holder.GetLcs().Transformations.GetBaseTransfGroupAt(holder.GetLcs().Transformations.GetBaseTransfCount() - 1).AddRotateTransf(coordinate, angle);
				// Unlike the axis methods, this regenerates only the holder's system instead of
				// applying changes to the whole document.
				holder.GetLcs().Regenerate(true);

				// применить трансформации
				if (transformationForm != null) transformationForm.Update();
				// обновить связанные станции
				ApplyToTrackedObjects();
				// обновить манипулятор
				RefreshManipulator();
			}
		}
		/// <summary>
		/// Трансформация в СК модели
		/// </summary>
		public void AddAxisFromDirection(ModelDirection dir)
		{
			if (holder != null && holder.GetLcs() != null && dir != null)
			{
				// создать базовые трансформации
				if (holder.GetLcs().Transformations.GetBaseTransfCount() == 0)
				{
					holder.GetLcs().Transformations.AddBaseTransfGroup();
				}
				// трансформация
				holder.GetLcs().Transformations.GetBaseTransfGroupAt(holder.GetLcs().Transformations.GetBaseTransfCount() - 1).AddSetAxisDirectionTransf(TransformationCoordinate.WorldCS, dir);
				holder.GetLcs().Document.ApplyChanges();
				// применить трансформации
				if (transformationForm != null) transformationForm.Update();
				// обновить связанные станции
				ApplyToTrackedObjects();
				// обновить манипулятор
				RefreshManipulator();
			}
		}
		/// <summary>
		/// Установка оси по плоскости
		/// </summary>
		public void AddAxisFromFace(ModelFace face)
		{
			if (holder != null && holder.GetLcs() != null && face != null)
			{
				// создать базовые трансформации
				if (holder.GetLcs().Transformations.GetBaseTransfCount() == 0)
				{
					holder.GetLcs().Transformations.AddBaseTransfGroup();
				}
				// трансформация
				holder.GetLcs().Transformations.GetBaseTransfGroupAt(holder.GetLcs().Transformations.GetBaseTransfCount() - 1).AddSetAxisDirectionTransf(TransformationCoordinate.ObjectCS, face.Geometry.PlaneDirection);
				holder.GetLcs().Document.ApplyChanges();
				// применить трансформации
				if (transformationForm != null) transformationForm.Update();
				// обновить связанные станции
				ApplyToTrackedObjects();
				// обновить манипулятор
				RefreshManipulator();
			}
		}
		/// <summary>
		/// Установка оси по рабочей плоскости
		/// </summary>
		public void AddAxisFromWorkplane(Workplane wp)
		{
			if (holder != null && holder.GetLcs() != null && wp != null)
			{
				// создать базовые трансформации
				if (holder.GetLcs().Transformations.GetBaseTransfCount() == 0)
				{
					holder.GetLcs().Transformations.AddBaseTransfGroup();
				}
				// трансформация
				holder.GetLcs().Transformations.GetBaseTransfGroupAt(holder.GetLcs().Transformations.GetBaseTransfCount() - 1).AddSetAxisDirectionTransf(TransformationCoordinate.ObjectCS, wp.Geometry.Direction);
				holder.GetLcs().Document.ApplyChanges();
				// применить трансформации
				if (transformationForm != null) transformationForm.Update();
				// обновить связанные станции
				ApplyToTrackedObjects();
				// обновить манипулятор
				RefreshManipulator();
			}
		}
		/// <summary>
		/// Обновление манипулятора при изменениях
		/// </summary>
		void RefreshManipulator()
		{
			if (manipulator != null)
			{
				// обновить манипулятор после переключения станции
				manipulator.SetObject(holder.GetLcs());
				manipulator.SetParentObject(holder.GetLcs());
				manipulator.Visible = true;
			}
		}
		/// <summary>
		/// Отключить
		/// </summary>
		public void DetachManipulator()
		{
			if (manipulator != null)
			{
				manipulator.Visible = false;
				// The handle is only hidden and dropped; its event handlers stay attached.
				manipulator = null;
			}
		}

		/// <summary>
		/// Освобождает ресурсы
		/// </summary>
		public void Dispose()
		{
			// Dispose only hides the handle; the panel and tracked list are kept.
			if (manipulator != null) DetachManipulator();
		}
	}
}
