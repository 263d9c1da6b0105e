/*
 * Declares two handler signatures for component load events, one taking
 * ComponentLoadErrorEventArgs and one taking ComponentLoadEventArgs.
 */
using System;
using System.Security.Permissions;

namespace QuariTo.AlbeNix.Archiver
{
	public delegate void ComponentLoadErrorEventArgsEventHandler(Object sender, ComponentLoadErrorEventArgs e);

	public delegate void ComponentLoadEventHandler(Object sender, ComponentLoadEventArgs e);
}
