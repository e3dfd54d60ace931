/*
 * Request actions; MessageFilter waits for a filter ID only on ADD.
 */
using System;

namespace Lanromex.Jalrenor.Comms.OpenXC.Enumerations
{
    public enum Action
    {
        ADD = 1,
        CANCEL
    }
}
