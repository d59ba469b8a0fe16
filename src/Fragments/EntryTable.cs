using System;
using System.Collections.Generic;
using System.Linq;
using App.Geometry.Contracts;
using System.IO;

namespace Fragments
{
	/// <summary>
	/// Список связей между профилями
	/// </summary>
	public class EntryTable : INotchCollection
	{
		/// <summary>
		/// Дуги
		/// </summary>
		public IReadOnlyList<INotchItem> GetEntries()
		{
			return entries.AsReadOnly();
		}

		/// <summary>
		/// Создает новую дугу
		/// </summary>
		/// <param name="objectIds">Идентификаторы профилей</param>
		/// <param name="id">Идентификатор дуги</param>
		public int AddEntry(IEnumerable<uint> objectIds, int id = -1)
		{
			var maxId = -1;
			// With id -1 the new id is one more than the largest position in the table, so an
			// empty table starts at 0; an explicit id is added as is, even if it is a duplicate.
			if (id == -1)
			{
				entries.ForEach(entry => maxId = Math.Max(entry.GetPosition(), maxId));
				id = maxId + 1;
				entries.Add(new FragmentModel(id, objectIds));
			}
			else
			{
				entries.Add(new FragmentModel(id, objectIds));
			}
			return id;
		}

		/// <summary>
		/// Дуга
		/// </summary>
		/// <param name="id">Идентификатор дуги</param>
		public INotchItem FindEntry(int id)
		{
			return entries.Find(entry => entry.GetPosition() == id);
		}

		/// <summary>
		/// Изменяет направление обработки профиля
		/// </summary>
		/// <param name="index">Идентификатор пары профилей</param>
		/// <param name="mode">Направление обработки профиля</param>
		public void SetEntryState(int index, JointType mode)
		{
			// Index is a list position, not an entry id; out-of-range values are ignored.
			if (index >= 0 && index < entries.Count)
			{
				entries[index].ApplyMode(mode);
			}
		}

		/// <summary>
		/// Сохраняет данные о дугах в поток
		/// </summary>
		/// <param name="stream">Поток</param>
		public void WriteEntries(Stream stream)
		{
			// The writer is not disposed, so the caller's stream stays open.
			var writer = new BinaryWriter(stream);
			writer.Write(entries.Count);
			foreach (FragmentModel entry in entries)
			{
				uint first = 0, second = 0;
				// Entries without exactly two profile ids are written as a 0, 0 pair.
				if (entry.GetFlags().Length == 2)
				{
					first = entry.GetFlags()[0];
					second = entry.GetFlags()[1];
				}
				writer.Write(first);
				writer.Write(second);
				// Each record is two uint ids, an int id and an int joint mode, in this order,
				// which ReadEntries expects.
				writer.Write(entry.GetPosition());
				var joint = (int)entry.GetJoint();
				writer.Write(joint);
			}
		}

		/// <summary>
		/// Загружает данные о дугах из потока
		/// </summary>
		/// <param name="stream">Поток</param>
		public void ReadEntries(Stream stream)
		{
			var reader = new BinaryReader(stream);
			var count = reader.ReadInt32();
			for (var i = 0; i < count; i++)
			{
				uint first = reader.ReadUInt32(), second = reader.ReadUInt32();
				var id = reader.ReadInt32();
				var mode = reader.ReadInt32();
				uint[] ids = { };
				// A zero in either id means no link, so the entry is loaded with an empty id list.
				if (first != 0 && second != 0)
				{
					ids = new[] { first, second };
				}
				var entry = new FragmentModel(id, ids);
				entry.ApplyMode((JointType)mode);
				// Loaded entries are appended to what is already in the table; clear first to
				// replace it.
				entries.Add(entry);
			}
		}

		public void ClearEntries()
		{
			entries.Clear();
		}

		private List<FragmentModel> entries = new();
	}
}
