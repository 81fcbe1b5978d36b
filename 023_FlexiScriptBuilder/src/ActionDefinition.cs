namespace FlexiScriptBuilder
{
    /// <summary>
    /// MDF action group ids, as the ActionGroup values of the MDF codec definition file give them
    /// (MDFAction.GroupId).
    /// </summary>
    public static class ActionDefinition
    {
        public static class ActionGroup
        {
            public const int Move = 1;
            public const int Output = 2;
            public const int Flow = 3;
            public const int Miscellaneous = 4;
        }
    }
}
