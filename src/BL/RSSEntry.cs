/*
 * News entry; GetNews returns entries with the newest Published first.
 */
using System;

namespace Core.BL
{
    public class RSSEntry : Contracts.BusinessEntityBasePK
    {
        public DateTime Published { get; set; }
    }
}
