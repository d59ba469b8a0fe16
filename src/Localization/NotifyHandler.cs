/*
 * Event callback signature that takes the sender object and an EventArgs instance.
 */
using System;

namespace Localization
{
	public delegate void NotifyHandler(object sender, EventArgs e);
}
