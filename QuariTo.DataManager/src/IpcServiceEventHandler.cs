/*
 * Declares the callback signature for IPC service events, taking a sender and IpcServiceEventArgs.
 */
using System;

namespace QuariTo.DataManager
{
    public delegate void IpcServiceEventHandler(Object sender, IpcServiceEventArgs e);
}
