/*
 * Event delegate signature carrying the plugin manager and a time value.
 */
using System;


namespace PlugIns
{
  public delegate void EventSequenceurHandler(PluginManager Source, DateTime Time);
}
