/*
 * Bit flags that combine with OR, so Support | Admin gives 0x81; None is 0.
 */
using System;

namespace GardaBex.Account.Entities
{
    #region Main Class

    [Flags]
    public enum ServiceLevel
    {
        None = 0,
        Support=0x1,
        PELNETIA=0x4,
        LiveFelt = 0x8,
        LiveBane = 0x20,
        Admin =0x80,
    }   
    #endregion
}
