/*
 * Supplies per-model command codes for LED and beep actions as public static dictionaries, one per
 * action, each keyed by the scanner model string. A caller picks the dictionary for the action it
 * wants and looks up the model; the same action can have a different code per model, and a model
 * missing from a dictionary has no code for that action. The dictionaries use the default string
 * comparer, so keys must match exactly, including case.
 */
using System.Collections.Generic;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    /// The fields are public and not readonly, so any code in the process can replace a dictionary
    /// or add and remove entries, and every caller sees the change.
    /// </summary>
    public static class LEDCodeMap
    {
        // Set Params
        public static Dictionary<string, int> GreenLEDOff = new Dictionary<string, int>() { 
            {"LS3578", 34},                  
            {"DS3578", 34},                  
            {"CR0078-SC", 34},   
            {"CR0078-PC", 34}, 
            {"STB3578-C0", 34}, 
            {"FLB3578-C0", 34},
            {"STB3578-CF", 34}, 
            {"FLB3578-CF", 34}, 
        };

        /// <summary>
        /// Covers fewer models than GreenLEDOff: CR0078-SC appears only there, so a lookup of
        /// CR0078-SC here fails; use TryGetValue or ContainsKey before indexing to avoid
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, int> GreenLEDOn = new Dictionary<string, int>() { 
            {"LS3578", 33},                                       
            {"DS3578", 33},                                       
            {"CR0078-PC", 33},   
            {"STB3578-C0", 33},       
            {"FLB3578-C0", 33},  
            {"STB3578-CF", 33},       
            {"FLB3578-CF", 33},       
        };

        public static Dictionary<string, int> RedLEDOn = new Dictionary<string, int>() { 
            {"LS3578", 37},      
            {"DS3578", 37},        
            {"CR0078-PC", 37}, 
            {"STB3578-C0", 37},
            {"FLB3578-C0", 37},
            {"STB3578-CF", 37},
            {"FLB3578-CF", 37},      
        };

        public static Dictionary<string, int> RedLEDOff = new Dictionary<string, int>() { 
            {"LS3578", 38},     
            {"DS3578", 38},       
            {"CR0078-PC", 38}, 
            {"STB3578-C0", 38}, 
            {"FLB3578-C0", 38},        
            {"STB3578-CF", 38},        
            {"FLB3578-CF", 38},
        };

        /// <summary>
        /// Two model groups differ here: LI4278 and DS6878 use 76, while the remaining seven models
        /// use 46.
        /// </summary>
        public static Dictionary<string, int> ShortLowHighHighBeepWithGreenLED = new Dictionary<string, int>() { 
            {"LI4278", 76},     
            {"DS6878", 76},     
            {"LS3578", 46},     
            {"DS3578", 46},       
            {"CR0078-PC", 46},
            {"STB3578-C0", 46},
            {"FLB3578-C0", 46},
            {"STB3578-CF", 46},
            {"FLB3578-CF", 46},     
        };

        /// <summary>
        /// Has no CR0078-PC entry, unlike the LED on and off maps.
        /// </summary>
        public static Dictionary<string, int> HighMedLowHighMedLowBeeps = new Dictionary<string, int>() { 
            {"LS3578", 59},  
            {"DS3578", 59},    
            {"STB3578-C0", 59},
            {"FLB3578-C0", 59}, 
            {"STB3578-CF", 59}, 
            {"FLB3578-CF", 59},    
        };

        /// <summary>
        /// In the blink dictionaries LS4278 is present while STB3578-C0 and FLB3578-C0 are not, and
        /// codes split three ways: here LS4278 gives 101, DS3578 gives 72 and CR0078-PC gives 94.
        /// </summary>
        public static Dictionary<string, int> RedLEDBlinkVeryFast = new Dictionary<string, int>() { 
            {"LS4278", 101}, 
            {"LS3578", 72},
            {"DS3578", 72},  
            {"CR0078-PC", 94},
            {"STB3578-CF", 94}, 
            {"FLB3578-CF", 94},  
        };

        public static Dictionary<string, int> RedLEDBlinkSlow = new Dictionary<string, int>() { 
            {"LS4278", 104}, 
            {"LS3578", 75},   
            {"DS3578", 75},    
            {"CR0078-PC", 92}, 
            {"STB3578-CF", 92},  
            {"FLB3578-CF", 92},   
        };

        /// <summary>
        /// CR0078-PC, STB3578-CF and FLB3578-CF use 70 here and also in GreenLEDBlinkOff, so for
        /// those models one code appears in both the red and green blink-off maps.
        /// </summary>
        public static Dictionary<string, int> RedLEDBlinkOff = new Dictionary<string, int>() { 
            {"LS4278", 106}, 
            {"LS3578", 77},    
            {"DS3578", 77},     
            {"CR0078-PC", 70},
            {"STB3578-CF", 70},  
            {"FLB3578-CF", 70}, 
        };

        public static Dictionary<string, int> GreenLEDBlinkVeryFast = new Dictionary<string, int>() { 
            {"LS4278", 107}, 
            {"LS3578", 78},
            {"DS3578", 78}, 
            {"CR0078-PC", 90},
            {"STB3578-CF", 90}, 
            {"FLB3578-CF", 90}, 
        };

        public static Dictionary<string, int> GreenLEDBlinkFast = new Dictionary<string, int>() { 
            {"LS4278", 108}, 
            {"LS3578", 79},
            {"DS3578", 79},
            {"CR0078-PC", 91},
            {"STB3578-CF", 91},   
            {"FLB3578-CF", 91},    
        };

        public static Dictionary<string, int> GreenLEDBlinkOff = new Dictionary<string, int>() { 
            {"LS4278", 112}, 
            {"LS3578", 83},     
            {"DS3578", 83},    
            {"CR0078-PC", 70},    
            {"STB3578-CF", 70},   
            {"FLB3578-CF", 70},   
    };

    }
}
