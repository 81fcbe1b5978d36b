namespace BelveDex.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
	public partial class PluginRes {
       
        /// <summary>
        /// Each property below reads one string on every get, passing its key and resourceCulture
        /// to ResourceManager.GetString. Nothing is cached in this class, so a change to
        /// resourceCulture affects the next read of any property. When resourceCulture is null,
        /// GetString uses the current thread's UI culture. When the chosen culture has no entry for
        /// a key, the lookup falls back through parent cultures to the neutral resources.
        /// </summary>
        public static string K_3521 {
            get {
                // The literal is the resource name looked up at run time, not the property name.
                // Renaming K_3521 leaves the lookup unchanged, but renaming the entry in the
                // string table without editing this literal makes the getter return null.
                // GetString returns null, without throwing, when no resource set in the fallback
                // chain has the name.
                return ResourceManager.GetString("K_3521", resourceCulture);
            }
        }
        
        public static string K_3522 {
            get {
                return ResourceManager.GetString("K_3522", resourceCulture);
            }
        }
        
        public static string K_3523 {
            get {
                return ResourceManager.GetString("K_3523", resourceCulture);
            }
        }
        
        public static string K_3524 {
            get {
                return ResourceManager.GetString("K_3524", resourceCulture);
            }
        }
        
        public static string K_3525 {
            get {
                return ResourceManager.GetString("K_3525", resourceCulture);
            }
        }
        
        public static string K_3526 {
            get {
                return ResourceManager.GetString("K_3526", resourceCulture);
            }
        }
        
        public static string K_3527 {
            get {
                return ResourceManager.GetString("K_3527", resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers that format or concatenate this value should expect null if the key is absent
        /// from every resource set. GetString signals a missing name by returning null rather than
        /// raising an error.
        /// </summary>
        public static string K_3528 {
            get {
                return ResourceManager.GetString("K_3528", resourceCulture);
            }
        }
        
        public static string K_3529 {
            get {
                return ResourceManager.GetString("K_3529", resourceCulture);
            }
        }
        
        /// <summary>
        /// The members are sorted by the ordinal order of their key strings, not by numeric value.
        /// For example, "K_353" sorts after "K_3529" and before "K_3530", because the fourth digit
        /// '3' is compared with '2' and '3' before length is considered. The order of members has
        /// no effect on lookup.
        /// </summary>
        public static string K_353 {
            get {
                return ResourceManager.GetString("K_353", resourceCulture);
            }
        }
        
        public static string K_3530 {
            get {
                return ResourceManager.GetString("K_3530", resourceCulture);
            }
        }
        
        public static string K_3531 {
            get {
                return ResourceManager.GetString("K_3531", resourceCulture);
            }
        }
        
        public static string K_3532 {
            get {
                return ResourceManager.GetString("K_3532", resourceCulture);
            }
        }
        
        public static string K_3533 {
            get {
                return ResourceManager.GetString("K_3533", resourceCulture);
            }
        }
        
        public static string K_3534 {
            get {
                return ResourceManager.GetString("K_3534", resourceCulture);
            }
        }
        
        public static string K_3535 {
            get {
                return ResourceManager.GetString("K_3535", resourceCulture);
            }
        }
        
        public static string K_3536 {
            get {
                return ResourceManager.GetString("K_3536", resourceCulture);
            }
        }
        
        public static string K_3537 {
            get {
                return ResourceManager.GetString("K_3537", resourceCulture);
            }
        }
        
        public static string K_3538 {
            get {
                return ResourceManager.GetString("K_3538", resourceCulture);
            }
        }
        
        public static string K_3539 {
            get {
                return ResourceManager.GetString("K_3539", resourceCulture);
            }
        }
        
        /// <summary>
        /// K_354 falls between K_3539 and K_3540 under the same ordinal ordering as K_353. It is a
        /// separate key, not part of the four-digit run.
        /// </summary>
        public static string K_354 {
            get {
                return ResourceManager.GetString("K_354", resourceCulture);
            }
        }
        
        public static string K_3540 {
            get {
                return ResourceManager.GetString("K_3540", resourceCulture);
            }
        }
        
        public static string K_3541 {
            get {
                return ResourceManager.GetString("K_3541", resourceCulture);
            }
        }
        
        public static string K_3542 {
            get {
                return ResourceManager.GetString("K_3542", resourceCulture);
            }
        }
        
        public static string K_3543 {
            get {
                return ResourceManager.GetString("K_3543", resourceCulture);
            }
        }
        
        public static string K_3544 {
            get {
                return ResourceManager.GetString("K_3544", resourceCulture);
            }
        }
        
        public static string K_3545 {
            get {
                return ResourceManager.GetString("K_3545", resourceCulture);
            }
        }
        
        public static string K_3546 {
            get {
                return ResourceManager.GetString("K_3546", resourceCulture);
            }
        }
        
        public static string K_3547 {
            get {
                return ResourceManager.GetString("K_3547", resourceCulture);
            }
        }
        
        public static string K_3548 {
            get {
                return ResourceManager.GetString("K_3548", resourceCulture);
            }
        }
        
        public static string K_3549 {
            get {
                return ResourceManager.GetString("K_3549", resourceCulture);
            }
        }
        
        /// <summary>
        /// K_355 is placed after K_3549 by ordinal string order. Each three-digit key appears once,
        /// just before the four-digit keys that share its prefix.
        /// </summary>
        public static string K_355 {
            get {
                return ResourceManager.GetString("K_355", resourceCulture);
            }
        }
        
        public static string K_3550 {
            get {
                return ResourceManager.GetString("K_3550", resourceCulture);
            }
        }
        
        public static string K_3551 {
            get {
                return ResourceManager.GetString("K_3551", resourceCulture);
            }
        }
        
        public static string K_3552 {
            get {
                return ResourceManager.GetString("K_3552", resourceCulture);
            }
        }
        
        public static string K_3553 {
            get {
                return ResourceManager.GetString("K_3553", resourceCulture);
            }
        }
        
        public static string K_3554 {
            get {
                return ResourceManager.GetString("K_3554", resourceCulture);
            }
        }
        
        public static string K_3555 {
            get {
                return ResourceManager.GetString("K_3555", resourceCulture);
            }
        }
        
        public static string K_3556 {
            get {
                return ResourceManager.GetString("K_3556", resourceCulture);
            }
        }
        
        public static string K_3557 {
            get {
                return ResourceManager.GetString("K_3557", resourceCulture);
            }
        }
        
        public static string K_3558 {
            get {
                return ResourceManager.GetString("K_3558", resourceCulture);
            }
        }
        
        public static string K_3559 {
            get {
                return ResourceManager.GetString("K_3559", resourceCulture);
            }
        }
        
        public static string K_356 {
            get {
                return ResourceManager.GetString("K_356", resourceCulture);
            }
        }
        
        public static string K_3560 {
            get {
                return ResourceManager.GetString("K_3560", resourceCulture);
            }
        }
        
        public static string K_3561 {
            get {
                return ResourceManager.GetString("K_3561", resourceCulture);
            }
        }
        
        public static string K_3562 {
            get {
                return ResourceManager.GetString("K_3562", resourceCulture);
            }
        }
        
        public static string K_3563 {
            get {
                return ResourceManager.GetString("K_3563", resourceCulture);
            }
        }
        
        public static string K_3564 {
            get {
                return ResourceManager.GetString("K_3564", resourceCulture);
            }
        }
        
        public static string K_3565 {
            get {
                return ResourceManager.GetString("K_3565", resourceCulture);
            }
        }
        
        public static string K_3566 {
            get {
                return ResourceManager.GetString("K_3566", resourceCulture);
            }
        }
        
        public static string K_3567 {
            get {
                return ResourceManager.GetString("K_3567", resourceCulture);
            }
        }
        
        public static string K_3568 {
            get {
                return ResourceManager.GetString("K_3568", resourceCulture);
            }
        }
        
        public static string K_3569 {
            get {
                return ResourceManager.GetString("K_3569", resourceCulture);
            }
        }
        
        public static string K_357 {
            get {
                return ResourceManager.GetString("K_357", resourceCulture);
            }
        }
        
        public static string K_3570 {
            get {
                return ResourceManager.GetString("K_3570", resourceCulture);
            }
        }
        
        public static string K_3571 {
            get {
                return ResourceManager.GetString("K_3571", resourceCulture);
            }
        }
        
        public static string K_3572 {
            get {
                return ResourceManager.GetString("K_3572", resourceCulture);
            }
        }
        
        public static string K_3573 {
            get {
                return ResourceManager.GetString("K_3573", resourceCulture);
            }
        }
        
        public static string K_3574 {
            get {
                return ResourceManager.GetString("K_3574", resourceCulture);
            }
        }
        
        public static string K_3575 {
            get {
                return ResourceManager.GetString("K_3575", resourceCulture);
            }
        }
        
        public static string K_3576 {
            get {
                return ResourceManager.GetString("K_3576", resourceCulture);
            }
        }
        
        public static string K_3577 {
            get {
                return ResourceManager.GetString("K_3577", resourceCulture);
            }
        }
        
        public static string K_3578 {
            get {
                return ResourceManager.GetString("K_3578", resourceCulture);
            }
        }
        
        public static string K_3579 {
            get {
                return ResourceManager.GetString("K_3579", resourceCulture);
            }
        }
        
        public static string K_358 {
            get {
                return ResourceManager.GetString("K_358", resourceCulture);
            }
        }
        
        public static string K_3580 {
            get {
                return ResourceManager.GetString("K_3580", resourceCulture);
            }
        }
        
        public static string K_3581 {
            get {
                return ResourceManager.GetString("K_3581", resourceCulture);
            }
        }
        
        public static string K_3582 {
            get {
                return ResourceManager.GetString("K_3582", resourceCulture);
            }
        }
        
        public static string K_3583 {
            get {
                return ResourceManager.GetString("K_3583", resourceCulture);
            }
        }
        
        public static string K_3584 {
            get {
                return ResourceManager.GetString("K_3584", resourceCulture);
            }
        }
        
        public static string K_3585 {
            get {
                return ResourceManager.GetString("K_3585", resourceCulture);
            }
        }
        
        public static string K_3586 {
            get {
                return ResourceManager.GetString("K_3586", resourceCulture);
            }
        }
        
        public static string K_3587 {
            get {
                return ResourceManager.GetString("K_3587", resourceCulture);
            }
        }
        
        public static string K_3588 {
            get {
                return ResourceManager.GetString("K_3588", resourceCulture);
            }
        }
        
        public static string K_3589 {
            get {
                return ResourceManager.GetString("K_3589", resourceCulture);
            }
        }
        
        public static string K_359 {
            get {
                return ResourceManager.GetString("K_359", resourceCulture);
            }
        }
        
        public static string K_3590 {
            get {
                return ResourceManager.GetString("K_3590", resourceCulture);
            }
        }
        
        public static string K_3591 {
            get {
                return ResourceManager.GetString("K_3591", resourceCulture);
            }
        }
        
        public static string K_3592 {
            get {
                return ResourceManager.GetString("K_3592", resourceCulture);
            }
        }
        
        public static string K_3593 {
            get {
                return ResourceManager.GetString("K_3593", resourceCulture);
            }
        }
        
        public static string K_3594 {
            get {
                return ResourceManager.GetString("K_3594", resourceCulture);
            }
        }
        
        public static string K_3595 {
            get {
                return ResourceManager.GetString("K_3595", resourceCulture);
            }
        }
        
        public static string K_3596 {
            get {
                return ResourceManager.GetString("K_3596", resourceCulture);
            }
        }
        
        public static string K_3597 {
            get {
                return ResourceManager.GetString("K_3597", resourceCulture);
            }
        }
        
        public static string K_3598 {
            get {
                return ResourceManager.GetString("K_3598", resourceCulture);
            }
        }
        
        public static string K_3599 {
            get {
                return ResourceManager.GetString("K_3599", resourceCulture);
            }
        }
        
        /// <summary>
        /// "K_36" sorts after "K_3599" because it is a prefix of "K_360"…"K_3699", and a shorter
        /// prefix orders before its extensions. Adding a new key such as K_3600 therefore places it
        /// after K_360, not after K_3599.
        /// </summary>
        public static string K_36 {
            get {
                return ResourceManager.GetString("K_36", resourceCulture);
            }
        }
        
        /// <summary>
        /// K_360 and K_3600 are distinct keys. Both getters must keep their exact literals, because
        /// the lookup matches the whole name and not a numeric value.
        /// </summary>
        public static string K_360 {
            get {
                return ResourceManager.GetString("K_360", resourceCulture);
            }
        }
        
        public static string K_3600 {
            get {
                return ResourceManager.GetString("K_3600", resourceCulture);
            }
        }
        
        public static string K_3601 {
            get {
                return ResourceManager.GetString("K_3601", resourceCulture);
            }
        }
        
        public static string K_3602 {
            get {
                return ResourceManager.GetString("K_3602", resourceCulture);
            }
        }
        
        public static string K_3603 {
            get {
                return ResourceManager.GetString("K_3603", resourceCulture);
            }
        }
        
        public static string K_3604 {
            get {
                return ResourceManager.GetString("K_3604", resourceCulture);
            }
        }
        
        public static string K_3605 {
            get {
                return ResourceManager.GetString("K_3605", resourceCulture);
            }
        }
        
        public static string K_3606 {
            get {
                return ResourceManager.GetString("K_3606", resourceCulture);
            }
        }
        
        public static string K_3607 {
            get {
                return ResourceManager.GetString("K_3607", resourceCulture);
            }
        }
        
        public static string K_3608 {
            get {
                return ResourceManager.GetString("K_3608", resourceCulture);
            }
        }
        
        public static string K_3609 {
            get {
                return ResourceManager.GetString("K_3609", resourceCulture);
            }
        }
        
        public static string K_361 {
            get {
                return ResourceManager.GetString("K_361", resourceCulture);
            }
        }
        
        public static string K_3610 {
            get {
                return ResourceManager.GetString("K_3610", resourceCulture);
            }
        }
        
        public static string K_3611 {
            get {
                return ResourceManager.GetString("K_3611", resourceCulture);
            }
        }
        
        public static string K_3612 {
            get {
                return ResourceManager.GetString("K_3612", resourceCulture);
            }
        }
        
        public static string K_3613 {
            get {
                return ResourceManager.GetString("K_3613", resourceCulture);
            }
        }
        
        public static string K_3614 {
            get {
                return ResourceManager.GetString("K_3614", resourceCulture);
            }
        }
        
        public static string K_3615 {
            get {
                return ResourceManager.GetString("K_3615", resourceCulture);
            }
        }
        
        public static string K_3616 {
            get {
                return ResourceManager.GetString("K_3616", resourceCulture);
            }
        }
        
        public static string K_3617 {
            get {
                return ResourceManager.GetString("K_3617", resourceCulture);
            }
        }
        
        public static string K_3618 {
            get {
                return ResourceManager.GetString("K_3618", resourceCulture);
            }
        }
        
        public static string K_3619 {
            get {
                return ResourceManager.GetString("K_3619", resourceCulture);
            }
        }
        
        public static string K_362 {
            get {
                return ResourceManager.GetString("K_362", resourceCulture);
            }
        }
        
        public static string K_3620 {
            get {
                return ResourceManager.GetString("K_3620", resourceCulture);
            }
        }
        
        public static string K_3621 {
            get {
                return ResourceManager.GetString("K_3621", resourceCulture);
            }
        }
        
        public static string K_3622 {
            get {
                return ResourceManager.GetString("K_3622", resourceCulture);
            }
        }
        
        public static string K_3623 {
            get {
                return ResourceManager.GetString("K_3623", resourceCulture);
            }
        }
        
        public static string K_3624 {
            get {
                return ResourceManager.GetString("K_3624", resourceCulture);
            }
        }
        
        public static string K_3625 {
            get {
                return ResourceManager.GetString("K_3625", resourceCulture);
            }
        }
        
        public static string K_3626 {
            get {
                return ResourceManager.GetString("K_3626", resourceCulture);
            }
        }
        
        public static string K_3627 {
            get {
                return ResourceManager.GetString("K_3627", resourceCulture);
            }
        }
        
        public static string K_3628 {
            get {
                return ResourceManager.GetString("K_3628", resourceCulture);
            }
        }
        
        public static string K_3629 {
            get {
                return ResourceManager.GetString("K_3629", resourceCulture);
            }
        }
        
        public static string K_363 {
            get {
                return ResourceManager.GetString("K_363", resourceCulture);
            }
        }
        
        public static string K_3630 {
            get {
                return ResourceManager.GetString("K_3630", resourceCulture);
            }
        }
        
        public static string K_3631 {
            get {
                return ResourceManager.GetString("K_3631", resourceCulture);
            }
        }
        
        public static string K_3632 {
            get {
                return ResourceManager.GetString("K_3632", resourceCulture);
            }
        }
        
        public static string K_3633 {
            get {
                return ResourceManager.GetString("K_3633", resourceCulture);
            }
        }
        
        public static string K_3634 {
            get {
                return ResourceManager.GetString("K_3634", resourceCulture);
            }
        }
        
        public static string K_3635 {
            get {
                return ResourceManager.GetString("K_3635", resourceCulture);
            }
        }
        
        public static string K_3636 {
            get {
                return ResourceManager.GetString("K_3636", resourceCulture);
            }
        }
        
        public static string K_3637 {
            get {
                return ResourceManager.GetString("K_3637", resourceCulture);
            }
        }
        
        public static string K_3638 {
            get {
                return ResourceManager.GetString("K_3638", resourceCulture);
            }
        }
        
        public static string K_3639 {
            get {
                return ResourceManager.GetString("K_3639", resourceCulture);
            }
        }
        
        public static string K_364 {
            get {
                return ResourceManager.GetString("K_364", resourceCulture);
            }
        }
        
        public static string K_3640 {
            get {
                return ResourceManager.GetString("K_3640", resourceCulture);
            }
        }
        
        public static string K_3641 {
            get {
                return ResourceManager.GetString("K_3641", resourceCulture);
            }
        }
        
        public static string K_3642 {
            get {
                return ResourceManager.GetString("K_3642", resourceCulture);
            }
        }
        
        public static string K_3643 {
            get {
                return ResourceManager.GetString("K_3643", resourceCulture);
            }
        }
        
        public static string K_3644 {
            get {
                return ResourceManager.GetString("K_3644", resourceCulture);
            }
        }
        
        public static string K_3645 {
            get {
                return ResourceManager.GetString("K_3645", resourceCulture);
            }
        }
        
        public static string K_3646 {
            get {
                return ResourceManager.GetString("K_3646", resourceCulture);
            }
        }
        
        public static string K_3647 {
            get {
                return ResourceManager.GetString("K_3647", resourceCulture);
            }
        }
        
        public static string K_3648 {
            get {
                return ResourceManager.GetString("K_3648", resourceCulture);
            }
        }
        
        public static string K_3649 {
            get {
                return ResourceManager.GetString("K_3649", resourceCulture);
            }
        }
        
        public static string K_365 {
            get {
                return ResourceManager.GetString("K_365", resourceCulture);
            }
        }
        
        public static string K_3650 {
            get {
                return ResourceManager.GetString("K_3650", resourceCulture);
            }
        }
        
        public static string K_3651 {
            get {
                return ResourceManager.GetString("K_3651", resourceCulture);
            }
        }
        
        public static string K_3652 {
            get {
                return ResourceManager.GetString("K_3652", resourceCulture);
            }
        }
        
        public static string K_3653 {
            get {
                return ResourceManager.GetString("K_3653", resourceCulture);
            }
        }
        
        public static string K_3654 {
            get {
                return ResourceManager.GetString("K_3654", resourceCulture);
            }
        }
        
        public static string K_3655 {
            get {
                return ResourceManager.GetString("K_3655", resourceCulture);
            }
        }
        
        public static string K_3656 {
            get {
                return ResourceManager.GetString("K_3656", resourceCulture);
            }
        }
        
        public static string K_3657 {
            get {
                return ResourceManager.GetString("K_3657", resourceCulture);
            }
        }
        
        public static string K_3658 {
            get {
                return ResourceManager.GetString("K_3658", resourceCulture);
            }
        }
        
        public static string K_3659 {
            get {
                return ResourceManager.GetString("K_3659", resourceCulture);
            }
        }
        
        public static string K_366 {
            get {
                return ResourceManager.GetString("K_366", resourceCulture);
            }
        }
        
        public static string K_3660 {
            get {
                return ResourceManager.GetString("K_3660", resourceCulture);
            }
        }
        
        public static string K_3661 {
            get {
                return ResourceManager.GetString("K_3661", resourceCulture);
            }
        }
        
        public static string K_3662 {
            get {
                return ResourceManager.GetString("K_3662", resourceCulture);
            }
        }
        
        public static string K_3663 {
            get {
                return ResourceManager.GetString("K_3663", resourceCulture);
            }
        }
        
        public static string K_3664 {
            get {
                return ResourceManager.GetString("K_3664", resourceCulture);
            }
        }
        
        public static string K_3665 {
            get {
                return ResourceManager.GetString("K_3665", resourceCulture);
            }
        }
        
        public static string K_3666 {
            get {
                return ResourceManager.GetString("K_3666", resourceCulture);
            }
        }
        
        public static string K_3667 {
            get {
                return ResourceManager.GetString("K_3667", resourceCulture);
            }
        }
        
        public static string K_3668 {
            get {
                return ResourceManager.GetString("K_3668", resourceCulture);
            }
        }
        
        public static string K_3669 {
            get {
                return ResourceManager.GetString("K_3669", resourceCulture);
            }
        }
        
        public static string K_367 {
            get {
                return ResourceManager.GetString("K_367", resourceCulture);
            }
        }
        
        public static string K_3670 {
            get {
                return ResourceManager.GetString("K_3670", resourceCulture);
            }
        }
        
        public static string K_3671 {
            get {
                return ResourceManager.GetString("K_3671", resourceCulture);
            }
        }
        
        public static string K_3672 {
            get {
                return ResourceManager.GetString("K_3672", resourceCulture);
            }
        }
        
        public static string K_3673 {
            get {
                return ResourceManager.GetString("K_3673", resourceCulture);
            }
        }
        
        public static string K_3674 {
            get {
                return ResourceManager.GetString("K_3674", resourceCulture);
            }
        }
        
        public static string K_3675 {
            get {
                return ResourceManager.GetString("K_3675", resourceCulture);
            }
        }
        
        public static string K_3676 {
            get {
                return ResourceManager.GetString("K_3676", resourceCulture);
            }
        }
        
        public static string K_3677 {
            get {
                return ResourceManager.GetString("K_3677", resourceCulture);
            }
        }
        
        public static string K_3678 {
            get {
                return ResourceManager.GetString("K_3678", resourceCulture);
            }
        }
        
        public static string K_3679 {
            get {
                return ResourceManager.GetString("K_3679", resourceCulture);
            }
        }
        
        public static string K_368 {
            get {
                return ResourceManager.GetString("K_368", resourceCulture);
            }
        }
        
        public static string K_3680 {
            get {
                return ResourceManager.GetString("K_3680", resourceCulture);
            }
        }
        
        public static string K_3681 {
            get {
                return ResourceManager.GetString("K_3681", resourceCulture);
            }
        }
        
        public static string K_3682 {
            get {
                return ResourceManager.GetString("K_3682", resourceCulture);
            }
        }
        
        public static string K_3683 {
            get {
                return ResourceManager.GetString("K_3683", resourceCulture);
            }
        }
        
        public static string K_3684 {
            get {
                return ResourceManager.GetString("K_3684", resourceCulture);
            }
        }
        
        public static string K_3685 {
            get {
                return ResourceManager.GetString("K_3685", resourceCulture);
            }
        }
        
        public static string K_3686 {
            get {
                return ResourceManager.GetString("K_3686", resourceCulture);
            }
        }
        
        public static string K_3687 {
            get {
                return ResourceManager.GetString("K_3687", resourceCulture);
            }
        }
        
        public static string K_3688 {
            get {
                return ResourceManager.GetString("K_3688", resourceCulture);
            }
        }
        
        public static string K_3689 {
            get {
                return ResourceManager.GetString("K_3689", resourceCulture);
            }
        }
        
        public static string K_369 {
            get {
                return ResourceManager.GetString("K_369", resourceCulture);
            }
        }
        
        public static string K_3690 {
            get {
                return ResourceManager.GetString("K_3690", resourceCulture);
            }
        }
        
        public static string K_3691 {
            get {
                return ResourceManager.GetString("K_3691", resourceCulture);
            }
        }
        
        public static string K_3692 {
            get {
                return ResourceManager.GetString("K_3692", resourceCulture);
            }
        }
        
        public static string K_3693 {
            get {
                return ResourceManager.GetString("K_3693", resourceCulture);
            }
        }
        
        public static string K_3694 {
            get {
                return ResourceManager.GetString("K_3694", resourceCulture);
            }
        }
        
        public static string K_3695 {
            get {
                return ResourceManager.GetString("K_3695", resourceCulture);
            }
        }
        
        public static string K_3696 {
            get {
                return ResourceManager.GetString("K_3696", resourceCulture);
            }
        }
        
        public static string K_3697 {
            get {
                return ResourceManager.GetString("K_3697", resourceCulture);
            }
        }
        
        public static string K_3698 {
            get {
                return ResourceManager.GetString("K_3698", resourceCulture);
            }
        }
        
        public static string K_3699 {
            get {
                return ResourceManager.GetString("K_3699", resourceCulture);
            }
        }
        
        /// <summary>
        /// "K_37" follows "K_3699" under ordinal order, just as "K_36" follows "K_3599". The
        /// two-digit keys mark where the third character of the number changes.
        /// </summary>
        public static string K_37 {
            get {
                return ResourceManager.GetString("K_37", resourceCulture);
            }
        }
        
        /// <summary>
        /// K_370 opens the run of keys that start with "K_370". K_3700 through K_3709 follow it
        /// before K_371.
        /// </summary>
        public static string K_370 {
            get {
                return ResourceManager.GetString("K_370", resourceCulture);
            }
        }
        
        public static string K_3700 {
            get {
                return ResourceManager.GetString("K_3700", resourceCulture);
            }
        }
        
        public static string K_3701 {
            get {
                return ResourceManager.GetString("K_3701", resourceCulture);
            }
        }
        
        public static string K_3702 {
            get {
                return ResourceManager.GetString("K_3702", resourceCulture);
            }
        }
        
        public static string K_3703 {
            get {
                return ResourceManager.GetString("K_3703", resourceCulture);
            }
        }
        
        public static string K_3704 {
            get {
                return ResourceManager.GetString("K_3704", resourceCulture);
            }
        }
        
        public static string K_3705 {
            get {
                return ResourceManager.GetString("K_3705", resourceCulture);
            }
        }
        
        public static string K_3706 {
            get {
                return ResourceManager.GetString("K_3706", resourceCulture);
            }
        }
        
        public static string K_3707 {
            get {
                return ResourceManager.GetString("K_3707", resourceCulture);
            }
        }
        
        public static string K_3708 {
            get {
                return ResourceManager.GetString("K_3708", resourceCulture);
            }
        }
        
        public static string K_3709 {
            get {
                return ResourceManager.GetString("K_3709", resourceCulture);
            }
        }
        
        public static string K_371 {
            get {
                return ResourceManager.GetString("K_371", resourceCulture);
            }
        }
        
        public static string K_3710 {
            get {
                return ResourceManager.GetString("K_3710", resourceCulture);
            }
        }
        
        public static string K_3711 {
            get {
                return ResourceManager.GetString("K_3711", resourceCulture);
            }
        }
        
        public static string K_3712 {
            get {
                return ResourceManager.GetString("K_3712", resourceCulture);
            }
        }
        
        public static string K_3713 {
            get {
                return ResourceManager.GetString("K_3713", resourceCulture);
            }
        }
        
        public static string K_3714 {
            get {
                return ResourceManager.GetString("K_3714", resourceCulture);
            }
        }
        
        public static string K_3715 {
            get {
                return ResourceManager.GetString("K_3715", resourceCulture);
            }
        }
        
        public static string K_3716 {
            get {
                return ResourceManager.GetString("K_3716", resourceCulture);
            }
        }
        
        public static string K_3717 {
            get {
                return ResourceManager.GetString("K_3717", resourceCulture);
            }
        }
        
        public static string K_3718 {
            get {
                return ResourceManager.GetString("K_3718", resourceCulture);
            }
        }
        
        public static string K_3719 {
            get {
                return ResourceManager.GetString("K_3719", resourceCulture);
            }
        }
        
        public static string K_372 {
            get {
                return ResourceManager.GetString("K_372", resourceCulture);
            }
        }
        
        public static string K_3720 {
            get {
                return ResourceManager.GetString("K_3720", resourceCulture);
            }
        }
        
        public static string K_3721 {
            get {
                return ResourceManager.GetString("K_3721", resourceCulture);
            }
        }
        
        public static string K_3722 {
            get {
                return ResourceManager.GetString("K_3722", resourceCulture);
            }
        }
        
        public static string K_3723 {
            get {
                return ResourceManager.GetString("K_3723", resourceCulture);
            }
        }
        
        public static string K_3724 {
            get {
                return ResourceManager.GetString("K_3724", resourceCulture);
            }
        }
        
        public static string K_3725 {
            get {
                return ResourceManager.GetString("K_3725", resourceCulture);
            }
        }
        
        public static string K_3726 {
            get {
                return ResourceManager.GetString("K_3726", resourceCulture);
            }
        }
        
        public static string K_3727 {
            get {
                return ResourceManager.GetString("K_3727", resourceCulture);
            }
        }
        
        public static string K_3728 {
            get {
                return ResourceManager.GetString("K_3728", resourceCulture);
            }
        }
        
        public static string K_3729 {
            get {
                return ResourceManager.GetString("K_3729", resourceCulture);
            }
        }
        
        public static string K_373 {
            get {
                return ResourceManager.GetString("K_373", resourceCulture);
            }
        }
        
        public static string K_3730 {
            get {
                return ResourceManager.GetString("K_3730", resourceCulture);
            }
        }
        
        public static string K_3731 {
            get {
                return ResourceManager.GetString("K_3731", resourceCulture);
            }
        }
        
        public static string K_3732 {
            get {
                return ResourceManager.GetString("K_3732", resourceCulture);
            }
        }
        
        public static string K_3733 {
            get {
                return ResourceManager.GetString("K_3733", resourceCulture);
            }
        }
        
        public static string K_3734 {
            get {
                return ResourceManager.GetString("K_3734", resourceCulture);
            }
        }
        
        public static string K_3735 {
            get {
                return ResourceManager.GetString("K_3735", resourceCulture);
            }
        }
        
        public static string K_3736 {
            get {
                return ResourceManager.GetString("K_3736", resourceCulture);
            }
        }
        
        public static string K_3737 {
            get {
                return ResourceManager.GetString("K_3737", resourceCulture);
            }
        }
        
        public static string K_3738 {
            get {
                return ResourceManager.GetString("K_3738", resourceCulture);
            }
        }
        
        public static string K_3739 {
            get {
                return ResourceManager.GetString("K_3739", resourceCulture);
            }
        }
        
        public static string K_374 {
            get {
                return ResourceManager.GetString("K_374", resourceCulture);
            }
        }
        
        public static string K_3740 {
            get {
                return ResourceManager.GetString("K_3740", resourceCulture);
            }
        }
        
        public static string K_3741 {
            get {
                return ResourceManager.GetString("K_3741", resourceCulture);
            }
        }
        
        public static string K_3742 {
            get {
                return ResourceManager.GetString("K_3742", resourceCulture);
            }
        }
        
        public static string K_3743 {
            get {
                return ResourceManager.GetString("K_3743", resourceCulture);
            }
        }
        
        public static string K_3744 {
            get {
                return ResourceManager.GetString("K_3744", resourceCulture);
            }
        }
        
        public static string K_3745 {
            get {
                return ResourceManager.GetString("K_3745", resourceCulture);
            }
        }
        
        public static string K_3746 {
            get {
                return ResourceManager.GetString("K_3746", resourceCulture);
            }
        }
        
        public static string K_3747 {
            get {
                return ResourceManager.GetString("K_3747", resourceCulture);
            }
        }
        
        public static string K_3748 {
            get {
                return ResourceManager.GetString("K_3748", resourceCulture);
            }
        }
        
        public static string K_3749 {
            get {
                return ResourceManager.GetString("K_3749", resourceCulture);
            }
        }
        
        public static string K_375 {
            get {
                return ResourceManager.GetString("K_375", resourceCulture);
            }
        }
        
        public static string K_3750 {
            get {
                return ResourceManager.GetString("K_3750", resourceCulture);
            }
        }
        
        public static string K_3751 {
            get {
                return ResourceManager.GetString("K_3751", resourceCulture);
            }
        }
        
        public static string K_3752 {
            get {
                return ResourceManager.GetString("K_3752", resourceCulture);
            }
        }
        
        public static string K_3753 {
            get {
                return ResourceManager.GetString("K_3753", resourceCulture);
            }
        }
        
        public static string K_3754 {
            get {
                return ResourceManager.GetString("K_3754", resourceCulture);
            }
        }
        
        public static string K_3755 {
            get {
                return ResourceManager.GetString("K_3755", resourceCulture);
            }
        }
        
        public static string K_3756 {
            get {
                return ResourceManager.GetString("K_3756", resourceCulture);
            }
        }
        
        public static string K_3757 {
            get {
                return ResourceManager.GetString("K_3757", resourceCulture);
            }
        }
        
        public static string K_3758 {
            get {
                return ResourceManager.GetString("K_3758", resourceCulture);
            }
        }
        
        public static string K_3759 {
            get {
                return ResourceManager.GetString("K_3759", resourceCulture);
            }
        }
        
        public static string K_376 {
            get {
                return ResourceManager.GetString("K_376", resourceCulture);
            }
        }
        
        public static string K_3760 {
            get {
                return ResourceManager.GetString("K_3760", resourceCulture);
            }
        }
        
        public static string K_3761 {
            get {
                return ResourceManager.GetString("K_3761", resourceCulture);
            }
        }
        
        public static string K_3762 {
            get {
                return ResourceManager.GetString("K_3762", resourceCulture);
            }
        }
        
        public static string K_3763 {
            get {
                return ResourceManager.GetString("K_3763", resourceCulture);
            }
        }
        
        public static string K_3764 {
            get {
                return ResourceManager.GetString("K_3764", resourceCulture);
            }
        }
        
        public static string K_3765 {
            get {
                return ResourceManager.GetString("K_3765", resourceCulture);
            }
        }
        
        public static string K_3766 {
            get {
                return ResourceManager.GetString("K_3766", resourceCulture);
            }
        }
        
        public static string K_3767 {
            get {
                return ResourceManager.GetString("K_3767", resourceCulture);
            }
        }
        
        public static string K_3768 {
            get {
                return ResourceManager.GetString("K_3768", resourceCulture);
            }
        }
        
        public static string K_3769 {
            get {
                return ResourceManager.GetString("K_3769", resourceCulture);
            }
        }
        
        public static string K_377 {
            get {
                return ResourceManager.GetString("K_377", resourceCulture);
            }
        }
        
        public static string K_3770 {
            get {
                return ResourceManager.GetString("K_3770", resourceCulture);
            }
        }
        
        public static string K_3771 {
            get {
                return ResourceManager.GetString("K_3771", resourceCulture);
            }
        }
        
        public static string K_3772 {
            get {
                return ResourceManager.GetString("K_3772", resourceCulture);
            }
        }
        
        public static string K_3773 {
            get {
                return ResourceManager.GetString("K_3773", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last member here, K_3774, follows the same pattern as the others: a per-read lookup
        /// that can return null when the key is absent. It has no special handling for an empty
        /// string, which is returned as stored.
        /// </summary>
        public static string K_3774 {
            get {
                return ResourceManager.GetString("K_3774", resourceCulture);
            }
        }
    }
}
