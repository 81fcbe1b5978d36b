/*
 * A named list of ADFActionGroup items that adds no members.
 */
using System.Collections.Generic;
using MeltaLor;

namespace ZalvoFen
{
    public class ADFActionBINDER : List<ADFActionGroup>
    {
    }
}
