namespace BelveDex.Properties {
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class PluginRes {
        
        public static string K_3269 {
            get {
                return ResourceManager.GetString("K_3269", resourceCulture);
            }
        }
        
        public static string K_327 {
            get {
                return ResourceManager.GetString("K_327", resourceCulture);
            }
        }
        
        public static string K_3270 {
            get {
                return ResourceManager.GetString("K_3270", resourceCulture);
            }
        }
        
        public static string K_3271 {
            get {
                return ResourceManager.GetString("K_3271", resourceCulture);
            }
        }
        
        public static string K_3272 {
            get {
                return ResourceManager.GetString("K_3272", resourceCulture);
            }
        }
        
        public static string K_3273 {
            get {
                return ResourceManager.GetString("K_3273", resourceCulture);
            }
        }
        
        public static string K_3274 {
            get {
                return ResourceManager.GetString("K_3274", resourceCulture);
            }
        }
        
        public static string K_3275 {
            get {
                return ResourceManager.GetString("K_3275", resourceCulture);
            }
        }
        
        public static string K_3276 {
            get {
                return ResourceManager.GetString("K_3276", resourceCulture);
            }
        }
        
        public static string K_3277 {
            get {
                return ResourceManager.GetString("K_3277", resourceCulture);
            }
        }
        
        public static string K_3278 {
            get {
                return ResourceManager.GetString("K_3278", resourceCulture);
            }
        }
        
        public static string K_3279 {
            get {
                return ResourceManager.GetString("K_3279", resourceCulture);
            }
        }
        
        public static string K_328 {
            get {
                return ResourceManager.GetString("K_328", resourceCulture);
            }
        }
        
        public static string K_3280 {
            get {
                return ResourceManager.GetString("K_3280", resourceCulture);
            }
        }
        
        public static string K_3281 {
            get {
                return ResourceManager.GetString("K_3281", resourceCulture);
            }
        }
        
        public static string K_3282 {
            get {
                return ResourceManager.GetString("K_3282", resourceCulture);
            }
        }
        
        public static string K_3283 {
            get {
                return ResourceManager.GetString("K_3283", resourceCulture);
            }
        }
        
        public static string K_3284 {
            get {
                return ResourceManager.GetString("K_3284", resourceCulture);
            }
        }
        
        public static string K_3285 {
            get {
                return ResourceManager.GetString("K_3285", resourceCulture);
            }
        }
        
        public static string K_3286 {
            get {
                return ResourceManager.GetString("K_3286", resourceCulture);
            }
        }
        
        public static string K_3287 {
            get {
                return ResourceManager.GetString("K_3287", resourceCulture);
            }
        }
        
        public static string K_3288 {
            get {
                return ResourceManager.GetString("K_3288", resourceCulture);
            }
        }
        
        public static string K_3289 {
            get {
                return ResourceManager.GetString("K_3289", resourceCulture);
            }
        }
        
        public static string K_329 {
            get {
                return ResourceManager.GetString("K_329", resourceCulture);
            }
        }
        
        public static string K_3290 {
            get {
                return ResourceManager.GetString("K_3290", resourceCulture);
            }
        }
        
        public static string K_3291 {
            get {
                return ResourceManager.GetString("K_3291", resourceCulture);
            }
        }
        
        public static string K_3292 {
            get {
                return ResourceManager.GetString("K_3292", resourceCulture);
            }
        }
        
        public static string K_3293 {
            get {
                return ResourceManager.GetString("K_3293", resourceCulture);
            }
        }
        
        public static string K_3294 {
            get {
                return ResourceManager.GetString("K_3294", resourceCulture);
            }
        }
        
        public static string K_3295 {
            get {
                return ResourceManager.GetString("K_3295", resourceCulture);
            }
        }
        
        public static string K_3296 {
            get {
                return ResourceManager.GetString("K_3296", resourceCulture);
            }
        }
        
        public static string K_3297 {
            get {
                return ResourceManager.GetString("K_3297", resourceCulture);
            }
        }
        
        public static string K_3298 {
            get {
                return ResourceManager.GetString("K_3298", resourceCulture);
            }
        }
        
        public static string K_3299 {
            get {
                return ResourceManager.GetString("K_3299", resourceCulture);
            }
        }
        
        public static string K_33 {
            get {
                return ResourceManager.GetString("K_33", resourceCulture);
            }
        }
        
        public static string K_330 {
            get {
                return ResourceManager.GetString("K_330", resourceCulture);
            }
        }
        
        public static string K_3300 {
            get {
                return ResourceManager.GetString("K_3300", resourceCulture);
            }
        }
        
        public static string K_3301 {
            get {
                return ResourceManager.GetString("K_3301", resourceCulture);
            }
        }
        
        public static string K_3302 {
            get {
                return ResourceManager.GetString("K_3302", resourceCulture);
            }
        }
        
        public static string K_3303 {
            get {
                return ResourceManager.GetString("K_3303", resourceCulture);
            }
        }
        
        public static string K_3304 {
            get {
                return ResourceManager.GetString("K_3304", resourceCulture);
            }
        }
        
        public static string K_3305 {
            get {
                return ResourceManager.GetString("K_3305", resourceCulture);
            }
        }
        
        public static string K_3306 {
            get {
                return ResourceManager.GetString("K_3306", resourceCulture);
            }
        }
        
        public static string K_3307 {
            get {
                return ResourceManager.GetString("K_3307", resourceCulture);
            }
        }
        
        public static string K_3308 {
            get {
                return ResourceManager.GetString("K_3308", resourceCulture);
            }
        }
        
        public static string K_3309 {
            get {
                return ResourceManager.GetString("K_3309", resourceCulture);
            }
        }
        
        public static string K_331 {
            get {
                return ResourceManager.GetString("K_331", resourceCulture);
            }
        }
        
        public static string K_3310 {
            get {
                return ResourceManager.GetString("K_3310", resourceCulture);
            }
        }
        
        public static string K_3311 {
            get {
                return ResourceManager.GetString("K_3311", resourceCulture);
            }
        }
        
        public static string K_3312 {
            get {
                return ResourceManager.GetString("K_3312", resourceCulture);
            }
        }
        
        public static string K_3313 {
            get {
                return ResourceManager.GetString("K_3313", resourceCulture);
            }
        }
        
        public static string K_3314 {
            get {
                return ResourceManager.GetString("K_3314", resourceCulture);
            }
        }
        
        public static string K_3315 {
            get {
                return ResourceManager.GetString("K_3315", resourceCulture);
            }
        }
        
        public static string K_3316 {
            get {
                return ResourceManager.GetString("K_3316", resourceCulture);
            }
        }
        
        public static string K_3317 {
            get {
                return ResourceManager.GetString("K_3317", resourceCulture);
            }
        }
        
        public static string K_3318 {
            get {
                return ResourceManager.GetString("K_3318", resourceCulture);
            }
        }
        
        public static string K_3319 {
            get {
                return ResourceManager.GetString("K_3319", resourceCulture);
            }
        }
        
        public static string K_332 {
            get {
                return ResourceManager.GetString("K_332", resourceCulture);
            }
        }
        
        public static string K_3320 {
            get {
                return ResourceManager.GetString("K_3320", resourceCulture);
            }
        }
        
        public static string K_3321 {
            get {
                return ResourceManager.GetString("K_3321", resourceCulture);
            }
        }
        
        public static string K_3322 {
            get {
                return ResourceManager.GetString("K_3322", resourceCulture);
            }
        }
        
        public static string K_3323 {
            get {
                return ResourceManager.GetString("K_3323", resourceCulture);
            }
        }
        
        public static string K_3324 {
            get {
                return ResourceManager.GetString("K_3324", resourceCulture);
            }
        }
        
        public static string K_3325 {
            get {
                return ResourceManager.GetString("K_3325", resourceCulture);
            }
        }
        
        public static string K_3326 {
            get {
                return ResourceManager.GetString("K_3326", resourceCulture);
            }
        }
        
        public static string K_3327 {
            get {
                return ResourceManager.GetString("K_3327", resourceCulture);
            }
        }
        
        public static string K_3328 {
            get {
                return ResourceManager.GetString("K_3328", resourceCulture);
            }
        }
        
        public static string K_3329 {
            get {
                return ResourceManager.GetString("K_3329", resourceCulture);
            }
        }
        
        public static string K_333 {
            get {
                return ResourceManager.GetString("K_333", resourceCulture);
            }
        }
        
        public static string K_3330 {
            get {
                return ResourceManager.GetString("K_3330", resourceCulture);
            }
        }
        
        public static string K_3331 {
            get {
                return ResourceManager.GetString("K_3331", resourceCulture);
            }
        }
        
        public static string K_3332 {
            get {
                return ResourceManager.GetString("K_3332", resourceCulture);
            }
        }
        
        public static string K_3333 {
            get {
                return ResourceManager.GetString("K_3333", resourceCulture);
            }
        }
        
        public static string K_3334 {
            get {
                return ResourceManager.GetString("K_3334", resourceCulture);
            }
        }
        
        public static string K_3335 {
            get {
                return ResourceManager.GetString("K_3335", resourceCulture);
            }
        }
        
        public static string K_3336 {
            get {
                return ResourceManager.GetString("K_3336", resourceCulture);
            }
        }
        
        public static string K_3337 {
            get {
                return ResourceManager.GetString("K_3337", resourceCulture);
            }
        }
        
        public static string K_3338 {
            get {
                return ResourceManager.GetString("K_3338", resourceCulture);
            }
        }
        
        public static string K_3339 {
            get {
                return ResourceManager.GetString("K_3339", resourceCulture);
            }
        }
        
        public static string K_334 {
            get {
                return ResourceManager.GetString("K_334", resourceCulture);
            }
        }
        
        public static string K_3340 {
            get {
                return ResourceManager.GetString("K_3340", resourceCulture);
            }
        }
        
        public static string K_3341 {
            get {
                return ResourceManager.GetString("K_3341", resourceCulture);
            }
        }
        
        public static string K_3342 {
            get {
                return ResourceManager.GetString("K_3342", resourceCulture);
            }
        }
        
        public static string K_3343 {
            get {
                return ResourceManager.GetString("K_3343", resourceCulture);
            }
        }
        
        public static string K_3344 {
            get {
                return ResourceManager.GetString("K_3344", resourceCulture);
            }
        }
        
        public static string K_3345 {
            get {
                return ResourceManager.GetString("K_3345", resourceCulture);
            }
        }
        
        public static string K_3346 {
            get {
                return ResourceManager.GetString("K_3346", resourceCulture);
            }
        }
        
        public static string K_3347 {
            get {
                return ResourceManager.GetString("K_3347", resourceCulture);
            }
        }
        
        public static string K_3348 {
            get {
                return ResourceManager.GetString("K_3348", resourceCulture);
            }
        }
        
        public static string K_3349 {
            get {
                return ResourceManager.GetString("K_3349", resourceCulture);
            }
        }
        
        public static string K_335 {
            get {
                return ResourceManager.GetString("K_335", resourceCulture);
            }
        }
        
        public static string K_3350 {
            get {
                return ResourceManager.GetString("K_3350", resourceCulture);
            }
        }
        
        public static string K_3351 {
            get {
                return ResourceManager.GetString("K_3351", resourceCulture);
            }
        }
        
        public static string K_3352 {
            get {
                return ResourceManager.GetString("K_3352", resourceCulture);
            }
        }
        
        public static string K_3353 {
            get {
                return ResourceManager.GetString("K_3353", resourceCulture);
            }
        }
        
        public static string K_3354 {
            get {
                return ResourceManager.GetString("K_3354", resourceCulture);
            }
        }
        
        public static string K_3355 {
            get {
                return ResourceManager.GetString("K_3355", resourceCulture);
            }
        }
        
        public static string K_3356 {
            get {
                return ResourceManager.GetString("K_3356", resourceCulture);
            }
        }
        
        public static string K_3357 {
            get {
                return ResourceManager.GetString("K_3357", resourceCulture);
            }
        }
        
        public static string K_3358 {
            get {
                return ResourceManager.GetString("K_3358", resourceCulture);
            }
        }
        
        public static string K_3359 {
            get {
                return ResourceManager.GetString("K_3359", resourceCulture);
            }
        }
        
        public static string K_336 {
            get {
                return ResourceManager.GetString("K_336", resourceCulture);
            }
        }
        
        public static string K_3360 {
            get {
                return ResourceManager.GetString("K_3360", resourceCulture);
            }
        }
        
        public static string K_3361 {
            get {
                return ResourceManager.GetString("K_3361", resourceCulture);
            }
        }
        
        public static string K_3362 {
            get {
                return ResourceManager.GetString("K_3362", resourceCulture);
            }
        }
        
        public static string K_3363 {
            get {
                return ResourceManager.GetString("K_3363", resourceCulture);
            }
        }
        
        public static string K_3364 {
            get {
                return ResourceManager.GetString("K_3364", resourceCulture);
            }
        }
        
        public static string K_3365 {
            get {
                return ResourceManager.GetString("K_3365", resourceCulture);
            }
        }
        
        public static string K_3366 {
            get {
                return ResourceManager.GetString("K_3366", resourceCulture);
            }
        }
        
        public static string K_3367 {
            get {
                return ResourceManager.GetString("K_3367", resourceCulture);
            }
        }
        
        public static string K_3368 {
            get {
                return ResourceManager.GetString("K_3368", resourceCulture);
            }
        }
        
        public static string K_3369 {
            get {
                return ResourceManager.GetString("K_3369", resourceCulture);
            }
        }
        
        public static string K_337 {
            get {
                return ResourceManager.GetString("K_337", resourceCulture);
            }
        }
        
        public static string K_3370 {
            get {
                return ResourceManager.GetString("K_3370", resourceCulture);
            }
        }
        
        public static string K_3371 {
            get {
                return ResourceManager.GetString("K_3371", resourceCulture);
            }
        }
        
        public static string K_3372 {
            get {
                return ResourceManager.GetString("K_3372", resourceCulture);
            }
        }
        
        public static string K_3373 {
            get {
                return ResourceManager.GetString("K_3373", resourceCulture);
            }
        }
        
        public static string K_3374 {
            get {
                return ResourceManager.GetString("K_3374", resourceCulture);
            }
        }
        
        public static string K_3375 {
            get {
                return ResourceManager.GetString("K_3375", resourceCulture);
            }
        }
        
        public static string K_3376 {
            get {
                return ResourceManager.GetString("K_3376", resourceCulture);
            }
        }
        
        public static string K_3377 {
            get {
                return ResourceManager.GetString("K_3377", resourceCulture);
            }
        }
        
        public static string K_3378 {
            get {
                return ResourceManager.GetString("K_3378", resourceCulture);
            }
        }
        
        public static string K_3379 {
            get {
                return ResourceManager.GetString("K_3379", resourceCulture);
            }
        }
        
        public static string K_338 {
            get {
                return ResourceManager.GetString("K_338", resourceCulture);
            }
        }
        
        public static string K_3380 {
            get {
                return ResourceManager.GetString("K_3380", resourceCulture);
            }
        }
        
        public static string K_3381 {
            get {
                return ResourceManager.GetString("K_3381", resourceCulture);
            }
        }
        
        public static string K_3382 {
            get {
                return ResourceManager.GetString("K_3382", resourceCulture);
            }
        }
        
        public static string K_3383 {
            get {
                return ResourceManager.GetString("K_3383", resourceCulture);
            }
        }
        
        public static string K_3384 {
            get {
                return ResourceManager.GetString("K_3384", resourceCulture);
            }
        }
        
        public static string K_3385 {
            get {
                return ResourceManager.GetString("K_3385", resourceCulture);
            }
        }
        
        public static string K_3386 {
            get {
                return ResourceManager.GetString("K_3386", resourceCulture);
            }
        }
        
        public static string K_3387 {
            get {
                return ResourceManager.GetString("K_3387", resourceCulture);
            }
        }
        
        public static string K_3388 {
            get {
                return ResourceManager.GetString("K_3388", resourceCulture);
            }
        }
        
        public static string K_3389 {
            get {
                return ResourceManager.GetString("K_3389", resourceCulture);
            }
        }
        
        public static string K_339 {
            get {
                return ResourceManager.GetString("K_339", resourceCulture);
            }
        }
        
        public static string K_3390 {
            get {
                return ResourceManager.GetString("K_3390", resourceCulture);
            }
        }
        
        public static string K_3391 {
            get {
                return ResourceManager.GetString("K_3391", resourceCulture);
            }
        }
        
        public static string K_3392 {
            get {
                return ResourceManager.GetString("K_3392", resourceCulture);
            }
        }
        
        public static string K_3393 {
            get {
                return ResourceManager.GetString("K_3393", resourceCulture);
            }
        }
        
        public static string K_3394 {
            get {
                return ResourceManager.GetString("K_3394", resourceCulture);
            }
        }
        
        public static string K_3395 {
            get {
                return ResourceManager.GetString("K_3395", resourceCulture);
            }
        }
        
        public static string K_3396 {
            get {
                return ResourceManager.GetString("K_3396", resourceCulture);
            }
        }
        
        public static string K_3397 {
            get {
                return ResourceManager.GetString("K_3397", resourceCulture);
            }
        }
        
        public static string K_3398 {
            get {
                return ResourceManager.GetString("K_3398", resourceCulture);
            }
        }
        
        public static string K_3399 {
            get {
                return ResourceManager.GetString("K_3399", resourceCulture);
            }
        }
        
        public static string K_34 {
            get {
                return ResourceManager.GetString("K_34", resourceCulture);
            }
        }
        
        public static string K_340 {
            get {
                return ResourceManager.GetString("K_340", resourceCulture);
            }
        }
        
        public static string K_3400 {
            get {
                return ResourceManager.GetString("K_3400", resourceCulture);
            }
        }
        
        public static string K_3401 {
            get {
                return ResourceManager.GetString("K_3401", resourceCulture);
            }
        }
        
        public static string K_3402 {
            get {
                return ResourceManager.GetString("K_3402", resourceCulture);
            }
        }
        
        public static string K_3403 {
            get {
                return ResourceManager.GetString("K_3403", resourceCulture);
            }
        }
        
        public static string K_3404 {
            get {
                return ResourceManager.GetString("K_3404", resourceCulture);
            }
        }
        
        public static string K_3405 {
            get {
                return ResourceManager.GetString("K_3405", resourceCulture);
            }
        }
        
        public static string K_3406 {
            get {
                return ResourceManager.GetString("K_3406", resourceCulture);
            }
        }
        
        public static string K_3407 {
            get {
                return ResourceManager.GetString("K_3407", resourceCulture);
            }
        }
        
        public static string K_3408 {
            get {
                return ResourceManager.GetString("K_3408", resourceCulture);
            }
        }
        
        public static string K_3409 {
            get {
                return ResourceManager.GetString("K_3409", resourceCulture);
            }
        }
        
        public static string K_341 {
            get {
                return ResourceManager.GetString("K_341", resourceCulture);
            }
        }
        
        public static string K_3410 {
            get {
                return ResourceManager.GetString("K_3410", resourceCulture);
            }
        }
        
        public static string K_3411 {
            get {
                return ResourceManager.GetString("K_3411", resourceCulture);
            }
        }
        
        public static string K_3412 {
            get {
                return ResourceManager.GetString("K_3412", resourceCulture);
            }
        }
        
        public static string K_3413 {
            get {
                return ResourceManager.GetString("K_3413", resourceCulture);
            }
        }
        
        public static string K_3414 {
            get {
                return ResourceManager.GetString("K_3414", resourceCulture);
            }
        }
        
        public static string K_3415 {
            get {
                return ResourceManager.GetString("K_3415", resourceCulture);
            }
        }
        
        public static string K_3416 {
            get {
                return ResourceManager.GetString("K_3416", resourceCulture);
            }
        }
        
        public static string K_3417 {
            get {
                return ResourceManager.GetString("K_3417", resourceCulture);
            }
        }
        
        public static string K_3418 {
            get {
                return ResourceManager.GetString("K_3418", resourceCulture);
            }
        }
        
        public static string K_3419 {
            get {
                return ResourceManager.GetString("K_3419", resourceCulture);
            }
        }
        
        public static string K_342 {
            get {
                return ResourceManager.GetString("K_342", resourceCulture);
            }
        }
        
        public static string K_3420 {
            get {
                return ResourceManager.GetString("K_3420", resourceCulture);
            }
        }
        
        public static string K_3421 {
            get {
                return ResourceManager.GetString("K_3421", resourceCulture);
            }
        }
        
        public static string K_3422 {
            get {
                return ResourceManager.GetString("K_3422", resourceCulture);
            }
        }
        
        public static string K_3423 {
            get {
                return ResourceManager.GetString("K_3423", resourceCulture);
            }
        }
        
        public static string K_3424 {
            get {
                return ResourceManager.GetString("K_3424", resourceCulture);
            }
        }
        
        public static string K_3425 {
            get {
                return ResourceManager.GetString("K_3425", resourceCulture);
            }
        }
        
        public static string K_3426 {
            get {
                return ResourceManager.GetString("K_3426", resourceCulture);
            }
        }
        
        public static string K_3427 {
            get {
                return ResourceManager.GetString("K_3427", resourceCulture);
            }
        }
        
        public static string K_3428 {
            get {
                return ResourceManager.GetString("K_3428", resourceCulture);
            }
        }
        
        public static string K_3429 {
            get {
                return ResourceManager.GetString("K_3429", resourceCulture);
            }
        }
        
        public static string K_343 {
            get {
                return ResourceManager.GetString("K_343", resourceCulture);
            }
        }
        
        public static string K_3430 {
            get {
                return ResourceManager.GetString("K_3430", resourceCulture);
            }
        }
        
        public static string K_3431 {
            get {
                return ResourceManager.GetString("K_3431", resourceCulture);
            }
        }
        
        public static string K_3432 {
            get {
                return ResourceManager.GetString("K_3432", resourceCulture);
            }
        }
        
        public static string K_3433 {
            get {
                return ResourceManager.GetString("K_3433", resourceCulture);
            }
        }
        
        public static string K_3434 {
            get {
                return ResourceManager.GetString("K_3434", resourceCulture);
            }
        }
        
        public static string K_3435 {
            get {
                return ResourceManager.GetString("K_3435", resourceCulture);
            }
        }
        
        public static string K_3436 {
            get {
                return ResourceManager.GetString("K_3436", resourceCulture);
            }
        }
        
        public static string K_3437 {
            get {
                return ResourceManager.GetString("K_3437", resourceCulture);
            }
        }
        
        public static string K_3438 {
            get {
                return ResourceManager.GetString("K_3438", resourceCulture);
            }
        }
        
        public static string K_3439 {
            get {
                return ResourceManager.GetString("K_3439", resourceCulture);
            }
        }
        
        public static string K_344 {
            get {
                return ResourceManager.GetString("K_344", resourceCulture);
            }
        }
        
        public static string K_3440 {
            get {
                return ResourceManager.GetString("K_3440", resourceCulture);
            }
        }
        
        public static string K_3441 {
            get {
                return ResourceManager.GetString("K_3441", resourceCulture);
            }
        }
        
        public static string K_3442 {
            get {
                return ResourceManager.GetString("K_3442", resourceCulture);
            }
        }
        
        public static string K_3443 {
            get {
                return ResourceManager.GetString("K_3443", resourceCulture);
            }
        }
        
        public static string K_3444 {
            get {
                return ResourceManager.GetString("K_3444", resourceCulture);
            }
        }
        
        public static string K_3445 {
            get {
                return ResourceManager.GetString("K_3445", resourceCulture);
            }
        }
        
        public static string K_3446 {
            get {
                return ResourceManager.GetString("K_3446", resourceCulture);
            }
        }
        
        public static string K_3447 {
            get {
                return ResourceManager.GetString("K_3447", resourceCulture);
            }
        }
        
        public static string K_3448 {
            get {
                return ResourceManager.GetString("K_3448", resourceCulture);
            }
        }
        
        public static string K_3449 {
            get {
                return ResourceManager.GetString("K_3449", resourceCulture);
            }
        }
        
        public static string K_345 {
            get {
                return ResourceManager.GetString("K_345", resourceCulture);
            }
        }
        
        public static string K_3450 {
            get {
                return ResourceManager.GetString("K_3450", resourceCulture);
            }
        }
        
        public static string K_3451 {
            get {
                return ResourceManager.GetString("K_3451", resourceCulture);
            }
        }
        
        public static string K_3452 {
            get {
                return ResourceManager.GetString("K_3452", resourceCulture);
            }
        }
        
        public static string K_3453 {
            get {
                return ResourceManager.GetString("K_3453", resourceCulture);
            }
        }
        
        public static string K_3454 {
            get {
                return ResourceManager.GetString("K_3454", resourceCulture);
            }
        }
        
        public static string K_3455 {
            get {
                return ResourceManager.GetString("K_3455", resourceCulture);
            }
        }
        
        public static string K_3456 {
            get {
                return ResourceManager.GetString("K_3456", resourceCulture);
            }
        }
        
        public static string K_3457 {
            get {
                return ResourceManager.GetString("K_3457", resourceCulture);
            }
        }
        
        public static string K_3458 {
            get {
                return ResourceManager.GetString("K_3458", resourceCulture);
            }
        }
        
        public static string K_3459 {
            get {
                return ResourceManager.GetString("K_3459", resourceCulture);
            }
        }
        
        public static string K_346 {
            get {
                return ResourceManager.GetString("K_346", resourceCulture);
            }
        }
        
        public static string K_3460 {
            get {
                return ResourceManager.GetString("K_3460", resourceCulture);
            }
        }
        
        public static string K_3461 {
            get {
                return ResourceManager.GetString("K_3461", resourceCulture);
            }
        }
        
        public static string K_3462 {
            get {
                return ResourceManager.GetString("K_3462", resourceCulture);
            }
        }
        
        public static string K_3463 {
            get {
                return ResourceManager.GetString("K_3463", resourceCulture);
            }
        }
        
        public static string K_3464 {
            get {
                return ResourceManager.GetString("K_3464", resourceCulture);
            }
        }
        
        public static string K_3465 {
            get {
                return ResourceManager.GetString("K_3465", resourceCulture);
            }
        }
        
        public static string K_3466 {
            get {
                return ResourceManager.GetString("K_3466", resourceCulture);
            }
        }
        
        public static string K_3467 {
            get {
                return ResourceManager.GetString("K_3467", resourceCulture);
            }
        }
        
        public static string K_3468 {
            get {
                return ResourceManager.GetString("K_3468", resourceCulture);
            }
        }
        
        public static string K_3469 {
            get {
                return ResourceManager.GetString("K_3469", resourceCulture);
            }
        }
        
        public static string K_347 {
            get {
                return ResourceManager.GetString("K_347", resourceCulture);
            }
        }
        
        public static string K_3470 {
            get {
                return ResourceManager.GetString("K_3470", resourceCulture);
            }
        }
        
        public static string K_3471 {
            get {
                return ResourceManager.GetString("K_3471", resourceCulture);
            }
        }
        
        public static string K_3472 {
            get {
                return ResourceManager.GetString("K_3472", resourceCulture);
            }
        }
        
        public static string K_3473 {
            get {
                return ResourceManager.GetString("K_3473", resourceCulture);
            }
        }
        
        public static string K_3474 {
            get {
                return ResourceManager.GetString("K_3474", resourceCulture);
            }
        }
        
        public static string K_3475 {
            get {
                return ResourceManager.GetString("K_3475", resourceCulture);
            }
        }
        
        public static string K_3476 {
            get {
                return ResourceManager.GetString("K_3476", resourceCulture);
            }
        }
        
        public static string K_3477 {
            get {
                return ResourceManager.GetString("K_3477", resourceCulture);
            }
        }
        
        public static string K_3478 {
            get {
                return ResourceManager.GetString("K_3478", resourceCulture);
            }
        }
        
        public static string K_3479 {
            get {
                return ResourceManager.GetString("K_3479", resourceCulture);
            }
        }
        
        public static string K_348 {
            get {
                return ResourceManager.GetString("K_348", resourceCulture);
            }
        }
        
        public static string K_3480 {
            get {
                return ResourceManager.GetString("K_3480", resourceCulture);
            }
        }
        
        public static string K_3481 {
            get {
                return ResourceManager.GetString("K_3481", resourceCulture);
            }
        }
        
        public static string K_3482 {
            get {
                return ResourceManager.GetString("K_3482", resourceCulture);
            }
        }
        
        public static string K_3483 {
            get {
                return ResourceManager.GetString("K_3483", resourceCulture);
            }
        }
        
        public static string K_3484 {
            get {
                return ResourceManager.GetString("K_3484", resourceCulture);
            }
        }
        
        public static string K_3485 {
            get {
                return ResourceManager.GetString("K_3485", resourceCulture);
            }
        }
        
        public static string K_3486 {
            get {
                return ResourceManager.GetString("K_3486", resourceCulture);
            }
        }
        
        public static string K_3487 {
            get {
                return ResourceManager.GetString("K_3487", resourceCulture);
            }
        }
        
        public static string K_3488 {
            get {
                return ResourceManager.GetString("K_3488", resourceCulture);
            }
        }
        
        public static string K_3489 {
            get {
                return ResourceManager.GetString("K_3489", resourceCulture);
            }
        }
        
        public static string K_349 {
            get {
                return ResourceManager.GetString("K_349", resourceCulture);
            }
        }
        
        public static string K_3490 {
            get {
                return ResourceManager.GetString("K_3490", resourceCulture);
            }
        }
        
        public static string K_3491 {
            get {
                return ResourceManager.GetString("K_3491", resourceCulture);
            }
        }
        
        public static string K_3492 {
            get {
                return ResourceManager.GetString("K_3492", resourceCulture);
            }
        }
        
        public static string K_3493 {
            get {
                return ResourceManager.GetString("K_3493", resourceCulture);
            }
        }
        
        public static string K_3494 {
            get {
                return ResourceManager.GetString("K_3494", resourceCulture);
            }
        }
        
        public static string K_3495 {
            get {
                return ResourceManager.GetString("K_3495", resourceCulture);
            }
        }
        
        public static string K_3496 {
            get {
                return ResourceManager.GetString("K_3496", resourceCulture);
            }
        }
        
        public static string K_3497 {
            get {
                return ResourceManager.GetString("K_3497", resourceCulture);
            }
        }
        
        public static string K_3498 {
            get {
                return ResourceManager.GetString("K_3498", resourceCulture);
            }
        }
        
        public static string K_3499 {
            get {
                return ResourceManager.GetString("K_3499", resourceCulture);
            }
        }
        
        public static string K_35 {
            get {
                return ResourceManager.GetString("K_35", resourceCulture);
            }
        }
        
        public static string K_350 {
            get {
                return ResourceManager.GetString("K_350", resourceCulture);
            }
        }
        
        public static string K_3500 {
            get {
                return ResourceManager.GetString("K_3500", resourceCulture);
            }
        }
        
        public static string K_3501 {
            get {
                return ResourceManager.GetString("K_3501", resourceCulture);
            }
        }
        
        public static string K_3502 {
            get {
                return ResourceManager.GetString("K_3502", resourceCulture);
            }
        }
        
        public static string K_3503 {
            get {
                return ResourceManager.GetString("K_3503", resourceCulture);
            }
        }
        
        public static string K_3504 {
            get {
                return ResourceManager.GetString("K_3504", resourceCulture);
            }
        }
        
        public static string K_3505 {
            get {
                return ResourceManager.GetString("K_3505", resourceCulture);
            }
        }
        
        public static string K_3506 {
            get {
                return ResourceManager.GetString("K_3506", resourceCulture);
            }
        }
        
        public static string K_3507 {
            get {
                return ResourceManager.GetString("K_3507", resourceCulture);
            }
        }
        
        public static string K_3508 {
            get {
                return ResourceManager.GetString("K_3508", resourceCulture);
            }
        }
        
        public static string K_3509 {
            get {
                return ResourceManager.GetString("K_3509", resourceCulture);
            }
        }
        
        public static string K_351 {
            get {
                return ResourceManager.GetString("K_351", resourceCulture);
            }
        }
        
        public static string K_3510 {
            get {
                return ResourceManager.GetString("K_3510", resourceCulture);
            }
        }
        
        public static string K_3511 {
            get {
                return ResourceManager.GetString("K_3511", resourceCulture);
            }
        }
        
        public static string K_3512 {
            get {
                return ResourceManager.GetString("K_3512", resourceCulture);
            }
        }
        
        public static string K_3513 {
            get {
                return ResourceManager.GetString("K_3513", resourceCulture);
            }
        }
        
        public static string K_3514 {
            get {
                return ResourceManager.GetString("K_3514", resourceCulture);
            }
        }
        
        public static string K_3515 {
            get {
                return ResourceManager.GetString("K_3515", resourceCulture);
            }
        }
        
        public static string K_3516 {
            get {
                return ResourceManager.GetString("K_3516", resourceCulture);
            }
        }
        
        public static string K_3517 {
            get {
                return ResourceManager.GetString("K_3517", resourceCulture);
            }
        }
        
        public static string K_3518 {
            get {
                return ResourceManager.GetString("K_3518", resourceCulture);
            }
        }
        
        public static string K_3519 {
            get {
                return ResourceManager.GetString("K_3519", resourceCulture);
            }
        }
        
        public static string K_352 {
            get {
                return ResourceManager.GetString("K_352", resourceCulture);
            }
        }
        
        public static string K_3520 {
            get {
                return ResourceManager.GetString("K_3520", resourceCulture);
            }
        }
    }
}
