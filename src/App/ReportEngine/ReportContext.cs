/*
 * Holds the state of one report run: the body RichText, the product items, the Element tasks, the
 * table offsets and the template text with table markers. ReportBuilder.CreateContext fills in the
 * body and the items. ParseTemplate sets the offsets before the template text and the tasks, which
 * depend on them.
 */
using System.Collections.Generic;

using TFlex.Model.Model2D;



namespace App.ReportEngine

{

	public class ReportContext

	{

		internal RichText Body()

		{

			return this.body;

		}



		internal void SetBody(RichText value)

		{

			this.body = value;

		}



		internal List<IProductItem> Objects()

		{

			return this.objects;

		}



		internal void SetObjects(List<IProductItem> value)

		{

			this.objects = value;

		}



		internal List<Element> Tasks()

		{

			return this.tasks;

		}



		internal void SetTasks(List<Element> value)

		{

			this.tasks = value;

		}



		internal List<int> TablePositions()

		{

			return this.tablePositions;

		}



		internal void SetTablePositions(List<int> value)

		{

			this.tablePositions = value;

		}



		public string TemplateText()

		{

			return this.templateText;

		}



		internal void SetTemplateText(string value)

		{

			this.templateText = value;

		}



		internal ReportContext()

		{

		}



		private RichText body;



		private List<IProductItem> objects;



		private List<Element> tasks;



		private List<int> tablePositions;



		private string templateText;

	}

}
