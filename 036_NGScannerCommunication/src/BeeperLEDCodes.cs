/*
 * Defines three enumerations of beeper and LED actions, one per region label: LS3578, LS4278, and
 * LS2208 and later. Each member's integer value comes from C# implicit numbering, and explicit
 * assignments restart the count. The same name can hold different numbers in different enums. For
 * example, GreenLEDOn is 33 in the first enum and 43 in the other two, and RedLEDBlinkVeryFast is
 * 72, 101 and 85. A cast between these enums keeps the number and so picks a different action.
 * Converting a code from one enum to another has to go by name.
 */
namespace NGScannerCommunication {

   #region LS3578 

   /// <summary>
   /// HighShortBeep through HighHighLowLowBeep take 0 through 26 implicitly. Values 27 to 30 are
   /// unused here, and the count restarts at 31 below.
   /// </summary>
   public enum BeeperLEDCodeLS3578 {
      HighShortBeep,
      TwoHighShortBeeps,
      ThreeHighShortBeeps,
      FourHighShortBeeps,
      FiveHighShortBeeps,
      LowShortBeep,
      TwoLowShortBeeps,
      ThreeLowShortBeeps,
      FourLowShortBeeps,
      FiveLowShortBeeps,
      HighLongBeep,
      TwoHighLongBeeps,
      ThreeHighLongBeeps,
      FourHighLongBeeps,
      FiveHighLongBeeps,
      LowLongBeep,
      TwoLowLongBeeps,
      ThreeLowLongBeeps,
      FourLowLongBeeps,
      FiveLowLongBeeps,
      FastWarble,
      SlowWarble,
      HighLowBeep,
      LowHighBeep,
      HighLowHighBeep,
      LowHighLowBeep,
      HighHighLowLowBeep,
      /// <summary>
      /// LowMedHighBeep is 31, so FourShortHighBeeps becomes 32.
      /// </summary>
      LowMedHighBeep = 31,
      FourShortHighBeeps,
      /// <summary>
      /// GreenLEDOff is declared first but numbered higher: Off is 34 and On is 33. Without the
      /// explicit 35 on YellowLEDOn, that member would follow GreenLEDOn and take 34, the same
      /// value as GreenLEDOff.
      /// </summary>
      GreenLEDOff = 34,
      GreenLEDOn = 33,
      YellowLEDOn = 35,
      YellowLEDOff,
      RedLEDOn,
      RedLEDOff,
      LowHighBeepWithGreenLED,
      WarbleWithGreenLED,
      ShortHighLowBeepWithGreenLED,
      ShortLowLowBeepWithGreenLED,
      LongLowHighLowHighBeepWithGreenLED,
      ShortHighLowLowBeepWithGreenLED,
      ShortLowBeepWithGreenLED,
      ShortLowHighHighBeepWithGreenLED,
      LongLowHighBeepWithGreenLED,
      GreenLEDBlink,
      LongLowHigLowBeepWithGreenLED,
      WarbleWithGreenLEDEx,
      /// <summary>
      /// WarbleWithGreenLEDEx ends at 50, so 51 and 52 are unused. HighMedLow restarts the count at
      /// 53, and the next members run 54 to 58.
      /// </summary>
      HighMedLow = 53,
      LongLowHighLowHighBeeps,
      FourLongFastBeeps,
      FourLongFastBeepsEx,
      FiveLongFastBeeps,
      HighHighHighLowBeeps,
      /// <summary>
      /// Value 59 is unused. This run goes from 60 to RedLEDFlashExEx at 68.
      /// </summary>
      ShortLowHighBeeps = 60,
      ShortHighLowBeeps,
      RedLEDFlash,
      GreenLEDFastFlash,
      GreenLEDSlowFlash,
      RedLEDFlashEx,
      RedGreenLEDFlash,
      HighHighLowLowBeeps,
      RedLEDFlashExEx,
      /// <summary>
      /// Values 69 to 71 are unused. Red blink codes are 72 to 77 and green blink codes are 78 to
      /// 83, each in the order VeryFast, Fast, Medium, Slow, VerySlow, Off.
      /// </summary>
      RedLEDBlinkVeryFast = 72,
      RedLEDBlinkFast,
      RedLEDBlinkMedium,
      RedLEDBlinkSlow,
      RedLEDBlinkVerySlow,
      RedLEDBlinkOff,
      GreenLEDBlinkVeryFast,
      GreenLEDBlinkFast,
      GreenLEDBlinkMedium,
      GreenLEDBlinkSlow,
      GreenLEDBlinkVerySlow,
      GreenLEDBlinkOff
   }

   #endregion

   #region LS4278

   /// <summary>
   /// Values 0 to 26 match LS3578. The five Application codes then fill 27 to 31, where LS3578 has
   /// a gap.
   /// </summary>
   public enum BeeperLEDCodeLS4278 {
      HighShortBeep,
      TwoHighShortBeeps,
      ThreeHighShortBeeps,
      FourHighShortBeeps,
      FiveHighShortBeeps,
      LowShortBeep,
      TwoLowShortBeeps,
      ThreeLowShortBeeps,
      FourLowShortBeeps,
      FiveLowShortBeeps,
      HighLongBeep,
      TwoHighLongBeeps,
      ThreeHighLongBeeps,
      FourHighLongBeeps,
      FiveHighLongBeeps,
      LowLongBeep,
      TwoLowLongBeeps,
      ThreeLowLongBeeps,
      FourLowLongBeeps,
      FiveLowLongBeeps,
      FastWarble,
      SlowWarble,
      HighLowBeep,
      LowHighBeep,
      HighLowHighBeep,
      LowHighLowBeep,
      HighHighLowLowBeep,
      ApplicationErrorBeep,
      ApplicationClickHigh,
      ApplicationClickLow,
      ApplicationClickLowEx,
      ApplicationClickLowExEx,
      /// <summary>
      /// LowMedHighBeep is 34 here, against 31 in LS3578.
      /// </summary>
      LowMedHighBeep = 34,
      /// <summary>
      /// GreenLEDOff is 42 and GreenLEDOn is 43, in declaration order. Value 44 is skipped, and
      /// YellowLEDOn restarts the count at 45, running to 58.
      /// </summary>
      GreenLEDOff = 42,
      GreenLEDOn,
      YellowLEDOn = 45,
      YellowLEDOff,
      RedLEDOn,
      RedLEDOff,
      LowHighBeepWithGreenLED,
      WarbleWithGreenLED,
      ShortHighLowBeepWithGreenLED,
      ShortLowLowBeepWithGreenLED,
      LongLowHighLowHighBeepWithGreenLED,
      ShortHighLowLowBeepWithGreenLED,
      ShortLowBeepWithGreenLED,
      ShortLowHighHighBeepWithGreenLED,
      LongLowHighBeepWithGreenLED,
      ShortHighHighBeepWithGreenLEDBlink,
      /// <summary>
      /// Value 59 is unused, and this member and the next take 60 and 61. Values 62 and 63 are
      /// skipped before 64.
      /// </summary>
      LongLowHighLowBeepWithGreenLEDBlinkOff = 60,
      WarbleWithGreenLEDLong,
      ShortLowHighHighWithGreenLED = 64,
      /// <summary>
      /// Five members take 73 to 77, ending with HighMedLowHighMedLowBeeps.
      /// </summary>
      FourLongFastBeeps = 73,
      FiveLongFastBeeps,
      HighHighHighLowBeeps,
      DoubleChirp,
      HighMedLowHighMedLowBeeps,
      /// <summary>
      /// Red blink codes are 101 to 106 and green blink codes are 107 to 112.
      /// </summary>
      RedLEDBlinkVeryFast = 101,
      RedLEDBlinkFast,
      RedLEDBlinkMedium,
      RedLEDBlinkSlow,
      RedLEDBlinkVerySlow,
      RedLEDBlinkOff,
      GreenLEDBlinkVeryFast,
      GreenLEDBlinkFast,
      GreenLEDBlinkMedium,
      GreenLEDBlinkSlow,
      GreenLEDBlinkVerySlow,
      GreenLEDBlinkOff
   }

   #endregion

   #region LS2208+

   /// <summary>
   /// Each name from HighShortBeep through HighMedLowHighMedLowBeeps (77) has the same value as in
   /// BeeperLEDCodeLS4278. The two enums differ only in the blink codes.
   /// </summary>
   public enum BeeperLEDCode {
      HighShortBeep,
      TwoHighShortBeeps,
      ThreeHighShortBeeps,
      FourHighShortBeeps,
      FiveHighShortBeeps,
      LowShortBeep,
      TwoLowShortBeeps,
      ThreeLowShortBeeps,
      FourLowShortBeeps,
      FiveLowShortBeeps,
      HighLongBeep,
      TwoHighLongBeeps,
      ThreeHighLongBeeps,
      FourHighLongBeeps,
      FiveHighLongBeeps,
      LowLongBeep,
      TwoLowLongBeeps,
      ThreeLowLongBeeps,
      FourLowLongBeeps,
      FiveLowLongBeeps,
      FastWarble,
      SlowWarble,
      HighLowBeep,
      LowHighBeep,
      HighLowHighBeep,
      LowHighLowBeep,
      HighHighLowLowBeep,
      ApplicationErrorBeep,
      ApplicationClickHigh,
      ApplicationClickLow,
      ApplicationClickLowEx,
      ApplicationClickLowExEx,
      LowMedHighBeep = 34,
      GreenLEDOff = 42,
      GreenLEDOn,
      YellowLEDOn = 45,
      YellowLEDOff,
      RedLEDOn,
      RedLEDOff,
      LowHighBeepWithGreenLED,
      WarbleWithGreenLED,
      ShortHighLowBeepWithGreenLED,
      ShortLowLowBeepWithGreenLED,
      LongLowHighLowHighBeepWithGreenLED,
      ShortHighLowLowBeepWithGreenLED,
      ShortLowBeepWithGreenLED,
      ShortLowHighHighBeepWithGreenLED,
      LongLowHighBeepWithGreenLED,
      ShortHighHighBeepWithGreenLEDBlink,
      LongLowHighLowBeepWithGreenLEDBlinkOff = 60,
      WarbleWithGreenLEDLong,
      ShortLowHighHighWithGreenLED = 64,
      FourLongFastBeeps = 73,
      FiveLongFastBeeps,
      HighHighHighLowBeeps,
      DoubleChirp,
      HighMedLowHighMedLowBeeps,
      /// <summary>
      /// Blink codes start at 85 here instead of 101: red is 85 to 90, green 91 to 96, yellow 97 to
      /// 102 and combined 103 to 108. For example, GreenLEDBlinkOff is 96 here but 112 in LS4278.
      /// </summary>
      RedLEDBlinkVeryFast = 85,
      RedLEDBlinkFast,
      RedLEDBlinkMedium,
      RedLEDBlinkSlow,
      RedLEDBlinkVerySlow,
      RedLEDBlinkOff,
      GreenLEDBlinkVeryFast,
      GreenLEDBlinkFast,
      GreenLEDBlinkMedium,
      GreenLEDBlinkSlow,
      GreenLEDBlinkVerySlow,
      GreenLEDBlinkOff,
      YellowLEDBlinkVeryFast,
      YellowLEDBlinkFast,
      YellowLEDBlinkMedium,
      YellowLEDBlinkSlow,
      YellowLEDBlinkVerySlow,
      YellowLEDBlinkOff,
      CombinedLEDBlinkVeryFast,
      CombinedLEDBlinkFast,
      CombinedLEDBlinkMedium,
      CombinedLEDBlinkSlow,
      CombinedLEDBlinkVerySlow,
      /// <summary>
      /// CombinedLEDBlinkOff is 108, the highest value. The alias that follows reuses 77, so it
      /// adds no new code, and converting 77 to text may return either name.
      /// </summary>
      CombinedLEDBlinkOff,
      // Names the callers use; an alias is another spelling of a member above.
      HighMedLowHighMedLow = HighMedLowHighMedLowBeeps,
   }

   #endregion
}
