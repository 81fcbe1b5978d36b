namespace BelveDex.Properties {
    
    
    public partial class PluginRes {
        
        public static string K_3775 {
            get {
                return ResourceManager.GetString("K_3775", resourceCulture);
            }
        }
        
        public static string K_3776 {
            get {
                return ResourceManager.GetString("K_3776", resourceCulture);
            }
        }
        
        public static string K_3777 {
            get {
                return ResourceManager.GetString("K_3777", resourceCulture);
            }
        }
        
        public static string K_3778 {
            get {
                return ResourceManager.GetString("K_3778", resourceCulture);
            }
        }
        
        public static string K_3779 {
            get {
                return ResourceManager.GetString("K_3779", resourceCulture);
            }
        }
        
        public static string K_378 {
            get {
                return ResourceManager.GetString("K_378", resourceCulture);
            }
        }
        
        public static string K_3780 {
            get {
                return ResourceManager.GetString("K_3780", resourceCulture);
            }
        }
        
        public static string K_3781 {
            get {
                return ResourceManager.GetString("K_3781", resourceCulture);
            }
        }
        
        public static string K_3782 {
            get {
                return ResourceManager.GetString("K_3782", resourceCulture);
            }
        }
        
        public static string K_3783 {
            get {
                return ResourceManager.GetString("K_3783", resourceCulture);
            }
        }
        
        public static string K_3784 {
            get {
                return ResourceManager.GetString("K_3784", resourceCulture);
            }
        }
        
        public static string K_3785 {
            get {
                return ResourceManager.GetString("K_3785", resourceCulture);
            }
        }
        
        public static string K_3786 {
            get {
                return ResourceManager.GetString("K_3786", resourceCulture);
            }
        }
        
        public static string K_3787 {
            get {
                return ResourceManager.GetString("K_3787", resourceCulture);
            }
        }
        
        public static string K_3788 {
            get {
                return ResourceManager.GetString("K_3788", resourceCulture);
            }
        }
        
        public static string K_3789 {
            get {
                return ResourceManager.GetString("K_3789", resourceCulture);
            }
        }
        
        public static string K_379 {
            get {
                return ResourceManager.GetString("K_379", resourceCulture);
            }
        }
        
        public static string K_3790 {
            get {
                return ResourceManager.GetString("K_3790", resourceCulture);
            }
        }
        
        public static string K_3791 {
            get {
                return ResourceManager.GetString("K_3791", resourceCulture);
            }
        }
        
        public static string K_3792 {
            get {
                return ResourceManager.GetString("K_3792", resourceCulture);
            }
        }
        
        public static string K_3793 {
            get {
                return ResourceManager.GetString("K_3793", resourceCulture);
            }
        }
        
        public static string K_3794 {
            get {
                return ResourceManager.GetString("K_3794", resourceCulture);
            }
        }
        
        public static string K_3795 {
            get {
                return ResourceManager.GetString("K_3795", resourceCulture);
            }
        }
        
        public static string K_3796 {
            get {
                return ResourceManager.GetString("K_3796", resourceCulture);
            }
        }
        
        public static string K_3797 {
            get {
                return ResourceManager.GetString("K_3797", resourceCulture);
            }
        }
        
        public static string K_3798 {
            get {
                return ResourceManager.GetString("K_3798", resourceCulture);
            }
        }
        
        public static string K_3799 {
            get {
                return ResourceManager.GetString("K_3799", resourceCulture);
            }
        }
        
        public static string K_38 {
            get {
                return ResourceManager.GetString("K_38", resourceCulture);
            }
        }
        
        public static string K_380 {
            get {
                return ResourceManager.GetString("K_380", resourceCulture);
            }
        }
        
        public static string K_3800 {
            get {
                return ResourceManager.GetString("K_3800", resourceCulture);
            }
        }
        
        public static string K_3801 {
            get {
                return ResourceManager.GetString("K_3801", resourceCulture);
            }
        }
        
        public static string K_3802 {
            get {
                return ResourceManager.GetString("K_3802", resourceCulture);
            }
        }
        
        public static string K_3803 {
            get {
                return ResourceManager.GetString("K_3803", resourceCulture);
            }
        }
        
        public static string K_3804 {
            get {
                return ResourceManager.GetString("K_3804", resourceCulture);
            }
        }
        
        public static string K_3805 {
            get {
                return ResourceManager.GetString("K_3805", resourceCulture);
            }
        }
        
        public static string K_3806 {
            get {
                return ResourceManager.GetString("K_3806", resourceCulture);
            }
        }
        
        public static string K_3807 {
            get {
                return ResourceManager.GetString("K_3807", resourceCulture);
            }
        }
        
        public static string K_3808 {
            get {
                return ResourceManager.GetString("K_3808", resourceCulture);
            }
        }
        
        public static string K_3809 {
            get {
                return ResourceManager.GetString("K_3809", resourceCulture);
            }
        }
        
        public static string K_381 {
            get {
                return ResourceManager.GetString("K_381", resourceCulture);
            }
        }
        
        public static string K_3810 {
            get {
                return ResourceManager.GetString("K_3810", resourceCulture);
            }
        }
        
        public static string K_3811 {
            get {
                return ResourceManager.GetString("K_3811", resourceCulture);
            }
        }
        
        public static string K_3812 {
            get {
                return ResourceManager.GetString("K_3812", resourceCulture);
            }
        }
        
        public static string K_3813 {
            get {
                return ResourceManager.GetString("K_3813", resourceCulture);
            }
        }
        
        public static string K_3814 {
            get {
                return ResourceManager.GetString("K_3814", resourceCulture);
            }
        }
        
        public static string K_3815 {
            get {
                return ResourceManager.GetString("K_3815", resourceCulture);
            }
        }
        
        public static string K_3816 {
            get {
                return ResourceManager.GetString("K_3816", resourceCulture);
            }
        }
        
        public static string K_3817 {
            get {
                return ResourceManager.GetString("K_3817", resourceCulture);
            }
        }
        
        public static string K_3818 {
            get {
                return ResourceManager.GetString("K_3818", resourceCulture);
            }
        }
        
        public static string K_3819 {
            get {
                return ResourceManager.GetString("K_3819", resourceCulture);
            }
        }
        
        public static string K_382 {
            get {
                return ResourceManager.GetString("K_382", resourceCulture);
            }
        }
        
        public static string K_3820 {
            get {
                return ResourceManager.GetString("K_3820", resourceCulture);
            }
        }
        
        public static string K_3821 {
            get {
                return ResourceManager.GetString("K_3821", resourceCulture);
            }
        }
        
        public static string K_3822 {
            get {
                return ResourceManager.GetString("K_3822", resourceCulture);
            }
        }
        
        public static string K_3823 {
            get {
                return ResourceManager.GetString("K_3823", resourceCulture);
            }
        }
        
        public static string K_3824 {
            get {
                return ResourceManager.GetString("K_3824", resourceCulture);
            }
        }
        
        public static string K_3825 {
            get {
                return ResourceManager.GetString("K_3825", resourceCulture);
            }
        }
        
        public static string K_3826 {
            get {
                return ResourceManager.GetString("K_3826", resourceCulture);
            }
        }
        
        public static string K_3827 {
            get {
                return ResourceManager.GetString("K_3827", resourceCulture);
            }
        }
        
        public static string K_3828 {
            get {
                return ResourceManager.GetString("K_3828", resourceCulture);
            }
        }
        
        public static string K_3829 {
            get {
                return ResourceManager.GetString("K_3829", resourceCulture);
            }
        }
        
        public static string K_383 {
            get {
                return ResourceManager.GetString("K_383", resourceCulture);
            }
        }
        
        public static string K_3830 {
            get {
                return ResourceManager.GetString("K_3830", resourceCulture);
            }
        }
        
        public static string K_3831 {
            get {
                return ResourceManager.GetString("K_3831", resourceCulture);
            }
        }
        
        public static string K_3832 {
            get {
                return ResourceManager.GetString("K_3832", resourceCulture);
            }
        }
        
        public static string K_3833 {
            get {
                return ResourceManager.GetString("K_3833", resourceCulture);
            }
        }
        
        public static string K_3834 {
            get {
                return ResourceManager.GetString("K_3834", resourceCulture);
            }
        }
        
        public static string K_3835 {
            get {
                return ResourceManager.GetString("K_3835", resourceCulture);
            }
        }
        
        public static string K_3836 {
            get {
                return ResourceManager.GetString("K_3836", resourceCulture);
            }
        }
        
        public static string K_3837 {
            get {
                return ResourceManager.GetString("K_3837", resourceCulture);
            }
        }
        
        public static string K_3838 {
            get {
                return ResourceManager.GetString("K_3838", resourceCulture);
            }
        }
        
        public static string K_3839 {
            get {
                return ResourceManager.GetString("K_3839", resourceCulture);
            }
        }
        
        public static string K_384 {
            get {
                return ResourceManager.GetString("K_384", resourceCulture);
            }
        }
        
        public static string K_3840 {
            get {
                return ResourceManager.GetString("K_3840", resourceCulture);
            }
        }
        
        public static string K_3841 {
            get {
                return ResourceManager.GetString("K_3841", resourceCulture);
            }
        }
        
        public static string K_3842 {
            get {
                return ResourceManager.GetString("K_3842", resourceCulture);
            }
        }
        
        public static string K_3843 {
            get {
                return ResourceManager.GetString("K_3843", resourceCulture);
            }
        }
        
        public static string K_3844 {
            get {
                return ResourceManager.GetString("K_3844", resourceCulture);
            }
        }
        
        public static string K_3845 {
            get {
                return ResourceManager.GetString("K_3845", resourceCulture);
            }
        }
        
        public static string K_3846 {
            get {
                return ResourceManager.GetString("K_3846", resourceCulture);
            }
        }
        
        public static string K_3847 {
            get {
                return ResourceManager.GetString("K_3847", resourceCulture);
            }
        }
        
        public static string K_3848 {
            get {
                return ResourceManager.GetString("K_3848", resourceCulture);
            }
        }
        
        public static string K_3849 {
            get {
                return ResourceManager.GetString("K_3849", resourceCulture);
            }
        }
        
        public static string K_385 {
            get {
                return ResourceManager.GetString("K_385", resourceCulture);
            }
        }
        
        public static string K_3850 {
            get {
                return ResourceManager.GetString("K_3850", resourceCulture);
            }
        }
        
        public static string K_3851 {
            get {
                return ResourceManager.GetString("K_3851", resourceCulture);
            }
        }
        
        public static string K_3852 {
            get {
                return ResourceManager.GetString("K_3852", resourceCulture);
            }
        }
        
        public static string K_3853 {
            get {
                return ResourceManager.GetString("K_3853", resourceCulture);
            }
        }
        
        public static string K_3854 {
            get {
                return ResourceManager.GetString("K_3854", resourceCulture);
            }
        }
        
        public static string K_3855 {
            get {
                return ResourceManager.GetString("K_3855", resourceCulture);
            }
        }
        
        public static string K_3856 {
            get {
                return ResourceManager.GetString("K_3856", resourceCulture);
            }
        }
        
        public static string K_3857 {
            get {
                return ResourceManager.GetString("K_3857", resourceCulture);
            }
        }
        
        public static string K_3858 {
            get {
                return ResourceManager.GetString("K_3858", resourceCulture);
            }
        }
        
        public static string K_3859 {
            get {
                return ResourceManager.GetString("K_3859", resourceCulture);
            }
        }

        public static string K_386 {
            get {
                return ResourceManager.GetString("K_386", resourceCulture);
            }
        }

        public static string K_3860 {
            get {
                return ResourceManager.GetString("K_3860", resourceCulture);
            }
        }

        public static string K_3861 {
            get {
                return ResourceManager.GetString("K_3861", resourceCulture);
            }
        }

        public static string K_3862 {
            get {
                return ResourceManager.GetString("K_3862", resourceCulture);
            }
        }

        public static string K_3863 {
            get {
                return ResourceManager.GetString("K_3863", resourceCulture);
            }
        }

        public static string K_3864 {
            get {
                return ResourceManager.GetString("K_3864", resourceCulture);
            }
        }

        public static string K_3865 {
            get {
                return ResourceManager.GetString("K_3865", resourceCulture);
            }
        }

        public static string K_3866 {
            get {
                return ResourceManager.GetString("K_3866", resourceCulture);
            }
        }

        public static string K_3867 {
            get {
                return ResourceManager.GetString("K_3867", resourceCulture);
            }
        }

        public static string K_3868 {
            get {
                return ResourceManager.GetString("K_3868", resourceCulture);
            }
        }

        public static string K_3869 {
            get {
                return ResourceManager.GetString("K_3869", resourceCulture);
            }
        }

        public static string K_387 {
            get {
                return ResourceManager.GetString("K_387", resourceCulture);
            }
        }

        public static string K_3870 {
            get {
                return ResourceManager.GetString("K_3870", resourceCulture);
            }
        }

        public static string K_3871 {
            get {
                return ResourceManager.GetString("K_3871", resourceCulture);
            }
        }

        public static string K_3872 {
            get {
                return ResourceManager.GetString("K_3872", resourceCulture);
            }
        }

        public static string K_3873 {
            get {
                return ResourceManager.GetString("K_3873", resourceCulture);
            }
        }

        public static string K_3874 {
            get {
                return ResourceManager.GetString("K_3874", resourceCulture);
            }
        }

        public static string K_3875 {
            get {
                return ResourceManager.GetString("K_3875", resourceCulture);
            }
        }

        public static string K_3876 {
            get {
                return ResourceManager.GetString("K_3876", resourceCulture);
            }
        }

        public static string K_3877 {
            get {
                return ResourceManager.GetString("K_3877", resourceCulture);
            }
        }

        public static string K_3878 {
            get {
                return ResourceManager.GetString("K_3878", resourceCulture);
            }
        }

        public static string K_3879 {
            get {
                return ResourceManager.GetString("K_3879", resourceCulture);
            }
        }

        public static string K_388 {
            get {
                return ResourceManager.GetString("K_388", resourceCulture);
            }
        }

        public static string K_3880 {
            get {
                return ResourceManager.GetString("K_3880", resourceCulture);
            }
        }

        public static string K_3881 {
            get {
                return ResourceManager.GetString("K_3881", resourceCulture);
            }
        }

        public static string K_3882 {
            get {
                return ResourceManager.GetString("K_3882", resourceCulture);
            }
        }

        public static string K_3883 {
            get {
                return ResourceManager.GetString("K_3883", resourceCulture);
            }
        }

        public static string K_3884 {
            get {
                return ResourceManager.GetString("K_3884", resourceCulture);
            }
        }

        public static string K_3885 {
            get {
                return ResourceManager.GetString("K_3885", resourceCulture);
            }
        }

        public static string K_3886 {
            get {
                return ResourceManager.GetString("K_3886", resourceCulture);
            }
        }

        public static string K_3887 {
            get {
                return ResourceManager.GetString("K_3887", resourceCulture);
            }
        }

        public static string K_3888 {
            get {
                return ResourceManager.GetString("K_3888", resourceCulture);
            }
        }

        public static string K_3889 {
            get {
                return ResourceManager.GetString("K_3889", resourceCulture);
            }
        }

        public static string K_389 {
            get {
                return ResourceManager.GetString("K_389", resourceCulture);
            }
        }

        public static string K_3890 {
            get {
                return ResourceManager.GetString("K_3890", resourceCulture);
            }
        }

        public static string K_3891 {
            get {
                return ResourceManager.GetString("K_3891", resourceCulture);
            }
        }

        public static string K_3892 {
            get {
                return ResourceManager.GetString("K_3892", resourceCulture);
            }
        }

        public static string K_3893 {
            get {
                return ResourceManager.GetString("K_3893", resourceCulture);
            }
        }

        public static string K_3894 {
            get {
                return ResourceManager.GetString("K_3894", resourceCulture);
            }
        }

        public static string K_3895 {
            get {
                return ResourceManager.GetString("K_3895", resourceCulture);
            }
        }

        public static string K_3896 {
            get {
                return ResourceManager.GetString("K_3896", resourceCulture);
            }
        }

        public static string K_3897 {
            get {
                return ResourceManager.GetString("K_3897", resourceCulture);
            }
        }

        public static string K_3898 {
            get {
                return ResourceManager.GetString("K_3898", resourceCulture);
            }
        }

        public static string K_3899 {
            get {
                return ResourceManager.GetString("K_3899", resourceCulture);
            }
        }

        public static string K_39 {
            get {
                return ResourceManager.GetString("K_39", resourceCulture);
            }
        }

        public static string K_390 {
            get {
                return ResourceManager.GetString("K_390", resourceCulture);
            }
        }

        public static string K_3900 {
            get {
                return ResourceManager.GetString("K_3900", resourceCulture);
            }
        }

        public static string K_3901 {
            get {
                return ResourceManager.GetString("K_3901", resourceCulture);
            }
        }

        public static string K_3902 {
            get {
                return ResourceManager.GetString("K_3902", resourceCulture);
            }
        }

        public static string K_3903 {
            get {
                return ResourceManager.GetString("K_3903", resourceCulture);
            }
        }

        public static string K_3904 {
            get {
                return ResourceManager.GetString("K_3904", resourceCulture);
            }
        }

        public static string K_3905 {
            get {
                return ResourceManager.GetString("K_3905", resourceCulture);
            }
        }

        public static string K_3906 {
            get {
                return ResourceManager.GetString("K_3906", resourceCulture);
            }
        }

        public static string K_3907 {
            get {
                return ResourceManager.GetString("K_3907", resourceCulture);
            }
        }

        public static string K_3908 {
            get {
                return ResourceManager.GetString("K_3908", resourceCulture);
            }
        }

        public static string K_3909 {
            get {
                return ResourceManager.GetString("K_3909", resourceCulture);
            }
        }

        public static string K_391 {
            get {
                return ResourceManager.GetString("K_391", resourceCulture);
            }
        }

        public static string K_3910 {
            get {
                return ResourceManager.GetString("K_3910", resourceCulture);
            }
        }

        public static string K_3911 {
            get {
                return ResourceManager.GetString("K_3911", resourceCulture);
            }
        }

        public static string K_3912 {
            get {
                return ResourceManager.GetString("K_3912", resourceCulture);
            }
        }

        public static string K_3913 {
            get {
                return ResourceManager.GetString("K_3913", resourceCulture);
            }
        }

        public static string K_3914 {
            get {
                return ResourceManager.GetString("K_3914", resourceCulture);
            }
        }

        public static string K_3915 {
            get {
                return ResourceManager.GetString("K_3915", resourceCulture);
            }
        }

        public static string K_3916 {
            get {
                return ResourceManager.GetString("K_3916", resourceCulture);
            }
        }

        public static string K_3917 {
            get {
                return ResourceManager.GetString("K_3917", resourceCulture);
            }
        }

        public static string K_3918 {
            get {
                return ResourceManager.GetString("K_3918", resourceCulture);
            }
        }

        public static string K_3919 {
            get {
                return ResourceManager.GetString("K_3919", resourceCulture);
            }
        }

        public static string K_392 {
            get {
                return ResourceManager.GetString("K_392", resourceCulture);
            }
        }

        public static string K_3920 {
            get {
                return ResourceManager.GetString("K_3920", resourceCulture);
            }
        }

        public static string K_3921 {
            get {
                return ResourceManager.GetString("K_3921", resourceCulture);
            }
        }

        public static string K_3922 {
            get {
                return ResourceManager.GetString("K_3922", resourceCulture);
            }
        }

        public static string K_3923 {
            get {
                return ResourceManager.GetString("K_3923", resourceCulture);
            }
        }

        public static string K_3924 {
            get {
                return ResourceManager.GetString("K_3924", resourceCulture);
            }
        }

        public static string K_3925 {
            get {
                return ResourceManager.GetString("K_3925", resourceCulture);
            }
        }

        public static string K_3926 {
            get {
                return ResourceManager.GetString("K_3926", resourceCulture);
            }
        }

        public static string K_3927 {
            get {
                return ResourceManager.GetString("K_3927", resourceCulture);
            }
        }

        public static string K_3928 {
            get {
                return ResourceManager.GetString("K_3928", resourceCulture);
            }
        }

        public static string K_3929 {
            get {
                return ResourceManager.GetString("K_3929", resourceCulture);
            }
        }

        public static string K_393 {
            get {
                return ResourceManager.GetString("K_393", resourceCulture);
            }
        }

        public static string K_3930 {
            get {
                return ResourceManager.GetString("K_3930", resourceCulture);
            }
        }

        public static string K_3931 {
            get {
                return ResourceManager.GetString("K_3931", resourceCulture);
            }
        }

        public static string K_3932 {
            get {
                return ResourceManager.GetString("K_3932", resourceCulture);
            }
        }

        public static string K_3933 {
            get {
                return ResourceManager.GetString("K_3933", resourceCulture);
            }
        }

        public static string K_3934 {
            get {
                return ResourceManager.GetString("K_3934", resourceCulture);
            }
        }

        public static string K_3935 {
            get {
                return ResourceManager.GetString("K_3935", resourceCulture);
            }
        }

        public static string K_3936 {
            get {
                return ResourceManager.GetString("K_3936", resourceCulture);
            }
        }

        public static string K_3937 {
            get {
                return ResourceManager.GetString("K_3937", resourceCulture);
            }
        }

        public static string K_3938 {
            get {
                return ResourceManager.GetString("K_3938", resourceCulture);
            }
        }

        public static string K_3939 {
            get {
                return ResourceManager.GetString("K_3939", resourceCulture);
            }
        }

        public static string K_394 {
            get {
                return ResourceManager.GetString("K_394", resourceCulture);
            }
        }

        public static string K_3940 {
            get {
                return ResourceManager.GetString("K_3940", resourceCulture);
            }
        }

        public static string K_3941 {
            get {
                return ResourceManager.GetString("K_3941", resourceCulture);
            }
        }

        public static string K_3942 {
            get {
                return ResourceManager.GetString("K_3942", resourceCulture);
            }
        }

        public static string K_3943 {
            get {
                return ResourceManager.GetString("K_3943", resourceCulture);
            }
        }

        public static string K_3944 {
            get {
                return ResourceManager.GetString("K_3944", resourceCulture);
            }
        }

        public static string K_3945 {
            get {
                return ResourceManager.GetString("K_3945", resourceCulture);
            }
        }

        public static string K_3946 {
            get {
                return ResourceManager.GetString("K_3946", resourceCulture);
            }
        }

        public static string K_3947 {
            get {
                return ResourceManager.GetString("K_3947", resourceCulture);
            }
        }

        public static string K_3948 {
            get {
                return ResourceManager.GetString("K_3948", resourceCulture);
            }
        }

        public static string K_3949 {
            get {
                return ResourceManager.GetString("K_3949", resourceCulture);
            }
        }

        public static string K_395 {
            get {
                return ResourceManager.GetString("K_395", resourceCulture);
            }
        }

        public static string K_3950 {
            get {
                return ResourceManager.GetString("K_3950", resourceCulture);
            }
        }

        public static string K_3951 {
            get {
                return ResourceManager.GetString("K_3951", resourceCulture);
            }
        }

        public static string K_3952 {
            get {
                return ResourceManager.GetString("K_3952", resourceCulture);
            }
        }

        public static string K_3953 {
            get {
                return ResourceManager.GetString("K_3953", resourceCulture);
            }
        }

        public static string K_3954 {
            get {
                return ResourceManager.GetString("K_3954", resourceCulture);
            }
        }

        public static string K_3955 {
            get {
                return ResourceManager.GetString("K_3955", resourceCulture);
            }
        }

        public static string K_3956 {
            get {
                return ResourceManager.GetString("K_3956", resourceCulture);
            }
        }

        public static string K_3957 {
            get {
                return ResourceManager.GetString("K_3957", resourceCulture);
            }
        }

        public static string K_3958 {
            get {
                return ResourceManager.GetString("K_3958", resourceCulture);
            }
        }

        public static string K_3959 {
            get {
                return ResourceManager.GetString("K_3959", resourceCulture);
            }
        }

        public static string K_396 {
            get {
                return ResourceManager.GetString("K_396", resourceCulture);
            }
        }

        public static string K_3960 {
            get {
                return ResourceManager.GetString("K_3960", resourceCulture);
            }
        }

        public static string K_3961 {
            get {
                return ResourceManager.GetString("K_3961", resourceCulture);
            }
        }

        public static string K_3962 {
            get {
                return ResourceManager.GetString("K_3962", resourceCulture);
            }
        }

        public static string K_3963 {
            get {
                return ResourceManager.GetString("K_3963", resourceCulture);
            }
        }

        public static string K_3964 {
            get {
                return ResourceManager.GetString("K_3964", resourceCulture);
            }
        }

        public static string K_3965 {
            get {
                return ResourceManager.GetString("K_3965", resourceCulture);
            }
        }

        public static string K_3966 {
            get {
                return ResourceManager.GetString("K_3966", resourceCulture);
            }
        }

        public static string K_3967 {
            get {
                return ResourceManager.GetString("K_3967", resourceCulture);
            }
        }

        public static string K_3968 {
            get {
                return ResourceManager.GetString("K_3968", resourceCulture);
            }
        }

        public static string K_3969 {
            get {
                return ResourceManager.GetString("K_3969", resourceCulture);
            }
        }

        public static string K_397 {
            get {
                return ResourceManager.GetString("K_397", resourceCulture);
            }
        }

        public static string K_3970 {
            get {
                return ResourceManager.GetString("K_3970", resourceCulture);
            }
        }

        public static string K_3971 {
            get {
                return ResourceManager.GetString("K_3971", resourceCulture);
            }
        }

        public static string K_3972 {
            get {
                return ResourceManager.GetString("K_3972", resourceCulture);
            }
        }

        public static string K_3973 {
            get {
                return ResourceManager.GetString("K_3973", resourceCulture);
            }
        }

        public static string K_3974 {
            get {
                return ResourceManager.GetString("K_3974", resourceCulture);
            }
        }

        public static string K_3975 {
            get {
                return ResourceManager.GetString("K_3975", resourceCulture);
            }
        }

        public static string K_3976 {
            get {
                return ResourceManager.GetString("K_3976", resourceCulture);
            }
        }

        public static string K_3977 {
            get {
                return ResourceManager.GetString("K_3977", resourceCulture);
            }
        }

        public static string K_3978 {
            get {
                return ResourceManager.GetString("K_3978", resourceCulture);
            }
        }

        public static string K_3979 {
            get {
                return ResourceManager.GetString("K_3979", resourceCulture);
            }
        }

        public static string K_398 {
            get {
                return ResourceManager.GetString("K_398", resourceCulture);
            }
        }

        public static string K_3980 {
            get {
                return ResourceManager.GetString("K_3980", resourceCulture);
            }
        }

        public static string K_3981 {
            get {
                return ResourceManager.GetString("K_3981", resourceCulture);
            }
        }

        public static string K_3982 {
            get {
                return ResourceManager.GetString("K_3982", resourceCulture);
            }
        }

        public static string K_3983 {
            get {
                return ResourceManager.GetString("K_3983", resourceCulture);
            }
        }

        public static string K_3984 {
            get {
                return ResourceManager.GetString("K_3984", resourceCulture);
            }
        }

        public static string K_3985 {
            get {
                return ResourceManager.GetString("K_3985", resourceCulture);
            }
        }

        public static string K_3986 {
            get {
                return ResourceManager.GetString("K_3986", resourceCulture);
            }
        }

        public static string K_3987 {
            get {
                return ResourceManager.GetString("K_3987", resourceCulture);
            }
        }

        public static string K_3988 {
            get {
                return ResourceManager.GetString("K_3988", resourceCulture);
            }
        }

        public static string K_3989 {
            get {
                return ResourceManager.GetString("K_3989", resourceCulture);
            }
        }

        public static string K_399 {
            get {
                return ResourceManager.GetString("K_399", resourceCulture);
            }
        }

        public static string K_3990 {
            get {
                return ResourceManager.GetString("K_3990", resourceCulture);
            }
        }

        public static string K_3991 {
            get {
                return ResourceManager.GetString("K_3991", resourceCulture);
            }
        }

        public static string K_3992 {
            get {
                return ResourceManager.GetString("K_3992", resourceCulture);
            }
        }

        public static string K_3993 {
            get {
                return ResourceManager.GetString("K_3993", resourceCulture);
            }
        }

        public static string K_3994 {
            get {
                return ResourceManager.GetString("K_3994", resourceCulture);
            }
        }

        public static string K_3995 {
            get {
                return ResourceManager.GetString("K_3995", resourceCulture);
            }
        }

        public static string K_3996 {
            get {
                return ResourceManager.GetString("K_3996", resourceCulture);
            }
        }

        public static string K_3997 {
            get {
                return ResourceManager.GetString("K_3997", resourceCulture);
            }
        }

        public static string K_3998 {
            get {
                return ResourceManager.GetString("K_3998", resourceCulture);
            }
        }

        public static string K_3999 {
            get {
                return ResourceManager.GetString("K_3999", resourceCulture);
            }
        }

        public static string K_4 {
            get {
                return ResourceManager.GetString("K_4", resourceCulture);
            }
        }

        public static string K_40 {
            get {
                return ResourceManager.GetString("K_40", resourceCulture);
            }
        }

        public static string K_400 {
            get {
                return ResourceManager.GetString("K_400", resourceCulture);
            }
        }

        public static string K_4000 {
            get {
                return ResourceManager.GetString("K_4000", resourceCulture);
            }
        }

        public static string K_4001 {
            get {
                return ResourceManager.GetString("K_4001", resourceCulture);
            }
        }

        public static string K_4002 {
            get {
                return ResourceManager.GetString("K_4002", resourceCulture);
            }
        }

        public static string K_4003 {
            get {
                return ResourceManager.GetString("K_4003", resourceCulture);
            }
        }

        public static string K_4004 {
            get {
                return ResourceManager.GetString("K_4004", resourceCulture);
            }
        }

        public static string K_4005 {
            get {
                return ResourceManager.GetString("K_4005", resourceCulture);
            }
        }

        public static string K_4006 {
            get {
                return ResourceManager.GetString("K_4006", resourceCulture);
            }
        }

        public static string K_4007 {
            get {
                return ResourceManager.GetString("K_4007", resourceCulture);
            }
        }

        public static string K_4008 {
            get {
                return ResourceManager.GetString("K_4008", resourceCulture);
            }
        }

        public static string K_4009 {
            get {
                return ResourceManager.GetString("K_4009", resourceCulture);
            }
        }

        public static string K_401 {
            get {
                return ResourceManager.GetString("K_401", resourceCulture);
            }
        }

        public static string K_4010 {
            get {
                return ResourceManager.GetString("K_4010", resourceCulture);
            }
        }

        public static string K_4011 {
            get {
                return ResourceManager.GetString("K_4011", resourceCulture);
            }
        }

        public static string K_4012 {
            get {
                return ResourceManager.GetString("K_4012", resourceCulture);
            }
        }

        public static string K_4013 {
            get {
                return ResourceManager.GetString("K_4013", resourceCulture);
            }
        }

        public static string K_4014 {
            get {
                return ResourceManager.GetString("K_4014", resourceCulture);
            }
        }

        public static string K_4015 {
            get {
                return ResourceManager.GetString("K_4015", resourceCulture);
            }
        }

        public static string K_4016 {
            get {
                return ResourceManager.GetString("K_4016", resourceCulture);
            }
        }

        public static string K_4017 {
            get {
                return ResourceManager.GetString("K_4017", resourceCulture);
            }
        }

        public static string K_4018 {
            get {
                return ResourceManager.GetString("K_4018", resourceCulture);
            }
        }

        public static string K_4019 {
            get {
                return ResourceManager.GetString("K_4019", resourceCulture);
            }
        }

        public static string K_402 {
            get {
                return ResourceManager.GetString("K_402", resourceCulture);
            }
        }

        public static string K_4020 {
            get {
                return ResourceManager.GetString("K_4020", resourceCulture);
            }
        }

        public static string K_4021 {
            get {
                return ResourceManager.GetString("K_4021", resourceCulture);
            }
        }

        public static string K_4022 {
            get {
                return ResourceManager.GetString("K_4022", resourceCulture);
            }
        }

        public static string K_4023 {
            get {
                return ResourceManager.GetString("K_4023", resourceCulture);
            }
        }

        public static string K_4024 {
            get {
                return ResourceManager.GetString("K_4024", resourceCulture);
            }
        }

        public static string K_4025 {
            get {
                return ResourceManager.GetString("K_4025", resourceCulture);
            }
        }

        public static string K_4026 {
            get {
                return ResourceManager.GetString("K_4026", resourceCulture);
            }
        }
    }
}
