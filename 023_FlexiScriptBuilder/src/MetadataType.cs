/*
 * Enumerates four metadata kinds, implicitly numbered zero through three in order.
 */
using System;

namespace FlexiScriptBuilder
{
    public enum MetadataType
    {
        Copyright,
        Description,
        Title,
        Version
    }
}
