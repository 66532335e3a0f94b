/*
 * Declares the callback signature for value-change events: a sender plus EventArgs.
 */
using System;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
	public delegate void ValueChangeEventHandler(object sender, EventArgs e);
}
