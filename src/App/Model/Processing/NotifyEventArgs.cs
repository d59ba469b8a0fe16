/*
 * Event arguments that carry no data beyond the base EventArgs.
 */
using System;

namespace App.Model.Processing
{
	public class NotifyEventArgs : EventArgs
	{
		public NotifyEventArgs()
		{
		}
	}
}
