/*
 * Tweet entry; reads order by Date, newest first, and find entries by Key.
 */
using System;

namespace Core.BL
{
    public class Twitter : Contracts.BusinessEntityBasePK
    {
        public int Key { get; set; }

        public DateTime Date { get; set; }
    }
}
