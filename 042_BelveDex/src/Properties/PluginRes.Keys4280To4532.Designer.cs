namespace BelveDex.Properties {
    
    
    public partial class PluginRes {
        
        public static string K_4280 {
            get {
                return ResourceManager.GetString("K_4280", resourceCulture);
            }
        }
        
        public static string K_4281 {
            get {
                return ResourceManager.GetString("K_4281", resourceCulture);
            }
        }

        public static string K_4282 {
            get {
                return ResourceManager.GetString("K_4282", resourceCulture);
            }
        }
        
        public static string K_4283 {
            get {
                return ResourceManager.GetString("K_4283", resourceCulture);
            }
        }

        public static string K_4284 {
            get {
                return ResourceManager.GetString("K_4284", resourceCulture);
            }
        }

        public static string K_4285 {
            get {
                return ResourceManager.GetString("K_4285", resourceCulture);
            }
        }

        public static string K_4286 {
            get {
                return ResourceManager.GetString("K_4286", resourceCulture);
            }
        }
        
        public static string K_4287 {
            get {
                return ResourceManager.GetString("K_4287", resourceCulture);
            }
        }
        
        public static string K_4288 {
            get {
                return ResourceManager.GetString("K_4288", resourceCulture);
            }
        }
        
        public static string K_4289 {
            get {
                return ResourceManager.GetString("K_4289", resourceCulture);
            }
        }
        
        public static string K_429 {
            get {
                return ResourceManager.GetString("K_429", resourceCulture);
            }
        }
        
        public static string K_4290 {
            get {
                return ResourceManager.GetString("K_4290", resourceCulture);
            }
        }
        
        public static string K_4291 {
            get {
                return ResourceManager.GetString("K_4291", resourceCulture);
            }
        }
        
        public static string K_4292 {
            get {
                return ResourceManager.GetString("K_4292", resourceCulture);
            }
        }
        
        public static string K_4293 {
            get {
                return ResourceManager.GetString("K_4293", resourceCulture);
            }
        }
        
        public static string K_4294 {
            get {
                return ResourceManager.GetString("K_4294", resourceCulture);
            }
        }
        
        public static string K_4295 {
            get {
                return ResourceManager.GetString("K_4295", resourceCulture);
            }
        }

        public static string K_4296 {
            get {
                return ResourceManager.GetString("K_4296", resourceCulture);
            }
        }
        
        public static string K_4297 {
            get {
                return ResourceManager.GetString("K_4297", resourceCulture);
            }
        }
        
        public static string K_4298 {
            get {
                return ResourceManager.GetString("K_4298", resourceCulture);
            }
        }
        
        public static string K_4299 {
            get {
                return ResourceManager.GetString("K_4299", resourceCulture);
            }
        }
        
        public static string K_43 {
            get {
                return ResourceManager.GetString("K_43", resourceCulture);
            }
        }
        
        public static string K_430 {
            get {
                return ResourceManager.GetString("K_430", resourceCulture);
            }
        }
        
        public static string K_4300 {
            get {
                return ResourceManager.GetString("K_4300", resourceCulture);
            }
        }
        
        public static string K_4301 {
            get {
                return ResourceManager.GetString("K_4301", resourceCulture);
            }
        }

        public static string K_4302 {
            get {
                return ResourceManager.GetString("K_4302", resourceCulture);
            }
        }

        public static string K_4303 {
            get {
                return ResourceManager.GetString("K_4303", resourceCulture);
            }
        }
        
        public static string K_4304 {
            get {
                return ResourceManager.GetString("K_4304", resourceCulture);
            }
        }
        
        public static string K_4305 {
            get {
                return ResourceManager.GetString("K_4305", resourceCulture);
            }
        }
        
        public static string K_4306 {
            get {
                return ResourceManager.GetString("K_4306", resourceCulture);
            }
        }
        
        public static string K_4307 {
            get {
                return ResourceManager.GetString("K_4307", resourceCulture);
            }
        }
        
        public static string K_4308 {
            get {
                return ResourceManager.GetString("K_4308", resourceCulture);
            }
        }
        
        public static string K_4309 {
            get {
                return ResourceManager.GetString("K_4309", resourceCulture);
            }
        }
        
        public static string K_431 {
            get {
                return ResourceManager.GetString("K_431", resourceCulture);
            }
        }
        
        public static string K_4310 {
            get {
                return ResourceManager.GetString("K_4310", resourceCulture);
            }
        }
        
        public static string K_4311 {
            get {
                return ResourceManager.GetString("K_4311", resourceCulture);
            }
        }
        
        public static string K_4312 {
            get {
                return ResourceManager.GetString("K_4312", resourceCulture);
            }
        }
        
        public static string K_4313 {
            get {
                return ResourceManager.GetString("K_4313", resourceCulture);
            }
        }
        
        public static string K_4314 {
            get {
                return ResourceManager.GetString("K_4314", resourceCulture);
            }
        }
        
        public static string K_4315 {
            get {
                return ResourceManager.GetString("K_4315", resourceCulture);
            }
        }
        
        public static string K_4316 {
            get {
                return ResourceManager.GetString("K_4316", resourceCulture);
            }
        }
        
        public static string K_4317 {
            get {
                return ResourceManager.GetString("K_4317", resourceCulture);
            }
        }
        
        public static string K_4318 {
            get {
                return ResourceManager.GetString("K_4318", resourceCulture);
            }
        }
        
        public static string K_4319 {
            get {
                return ResourceManager.GetString("K_4319", resourceCulture);
            }
        }
        
        public static string K_432 {
            get {
                return ResourceManager.GetString("K_432", resourceCulture);
            }
        }
        
        public static string K_4320 {
            get {
                return ResourceManager.GetString("K_4320", resourceCulture);
            }
        }
        
        public static string K_4321 {
            get {
                return ResourceManager.GetString("K_4321", resourceCulture);
            }
        }
        
        public static string K_4322 {
            get {
                return ResourceManager.GetString("K_4322", resourceCulture);
            }
        }
        
        public static string K_4323 {
            get {
                return ResourceManager.GetString("K_4323", resourceCulture);
            }
        }
        
        public static string K_4324 {
            get {
                return ResourceManager.GetString("K_4324", resourceCulture);
            }
        }
        
        public static string K_4325 {
            get {
                return ResourceManager.GetString("K_4325", resourceCulture);
            }
        }
        
        public static string K_4326 {
            get {
                return ResourceManager.GetString("K_4326", resourceCulture);
            }
        }
        
        public static string K_4327 {
            get {
                return ResourceManager.GetString("K_4327", resourceCulture);
            }
        }
        
        public static string K_4328 {
            get {
                return ResourceManager.GetString("K_4328", resourceCulture);
            }
        }
        
        public static string K_4329 {
            get {
                return ResourceManager.GetString("K_4329", resourceCulture);
            }
        }
        
        public static string K_433 {
            get {
                return ResourceManager.GetString("K_433", resourceCulture);
            }
        }
        
        public static string K_4330 {
            get {
                return ResourceManager.GetString("K_4330", resourceCulture);
            }
        }
        
        public static string K_4331 {
            get {
                return ResourceManager.GetString("K_4331", resourceCulture);
            }
        }
        
        public static string K_4332 {
            get {
                return ResourceManager.GetString("K_4332", resourceCulture);
            }
        }
        
        public static string K_4333 {
            get {
                return ResourceManager.GetString("K_4333", resourceCulture);
            }
        }
        
        public static string K_4334 {
            get {
                return ResourceManager.GetString("K_4334", resourceCulture);
            }
        }
        
        public static string K_4335 {
            get {
                return ResourceManager.GetString("K_4335", resourceCulture);
            }
        }
        
        public static string K_4336 {
            get {
                return ResourceManager.GetString("K_4336", resourceCulture);
            }
        }
        
        public static string K_4337 {
            get {
                return ResourceManager.GetString("K_4337", resourceCulture);
            }
        }
        
        public static string K_4338 {
            get {
                return ResourceManager.GetString("K_4338", resourceCulture);
            }
        }
        
        public static string K_4339 {
            get {
                return ResourceManager.GetString("K_4339", resourceCulture);
            }
        }
        
        public static string K_434 {
            get {
                return ResourceManager.GetString("K_434", resourceCulture);
            }
        }
        
        public static string K_4340 {
            get {
                return ResourceManager.GetString("K_4340", resourceCulture);
            }
        }
        
        public static string K_4341 {
            get {
                return ResourceManager.GetString("K_4341", resourceCulture);
            }
        }
        
        public static string K_4342 {
            get {
                return ResourceManager.GetString("K_4342", resourceCulture);
            }
        }
        
        public static string K_4343 {
            get {
                return ResourceManager.GetString("K_4343", resourceCulture);
            }
        }
        
        public static string K_4344 {
            get {
                return ResourceManager.GetString("K_4344", resourceCulture);
            }
        }
        
        public static string K_4345 {
            get {
                return ResourceManager.GetString("K_4345", resourceCulture);
            }
        }
        
        public static string K_4346 {
            get {
                return ResourceManager.GetString("K_4346", resourceCulture);
            }
        }
        
        public static string K_4347 {
            get {
                return ResourceManager.GetString("K_4347", resourceCulture);
            }
        }
        
        public static string K_4348 {
            get {
                return ResourceManager.GetString("K_4348", resourceCulture);
            }
        }
        
        public static string K_4349 {
            get {
                return ResourceManager.GetString("K_4349", resourceCulture);
            }
        }
        
        public static string K_435 {
            get {
                return ResourceManager.GetString("K_435", resourceCulture);
            }
        }
        
        public static string K_4350 {
            get {
                return ResourceManager.GetString("K_4350", resourceCulture);
            }
        }
        
        public static string K_4351 {
            get {
                return ResourceManager.GetString("K_4351", resourceCulture);
            }
        }
        
        public static string K_4352 {
            get {
                return ResourceManager.GetString("K_4352", resourceCulture);
            }
        }
        
        public static string K_4353 {
            get {
                return ResourceManager.GetString("K_4353", resourceCulture);
            }
        }
        
        public static string K_4354 {
            get {
                return ResourceManager.GetString("K_4354", resourceCulture);
            }
        }
        
        public static string K_4355 {
            get {
                return ResourceManager.GetString("K_4355", resourceCulture);
            }
        }
        
        public static string K_4356 {
            get {
                return ResourceManager.GetString("K_4356", resourceCulture);
            }
        }
        
        public static string K_4357 {
            get {
                return ResourceManager.GetString("K_4357", resourceCulture);
            }
        }
        
        public static string K_4358 {
            get {
                return ResourceManager.GetString("K_4358", resourceCulture);
            }
        }
        
        public static string K_4359 {
            get {
                return ResourceManager.GetString("K_4359", resourceCulture);
            }
        }
        
        public static string K_436 {
            get {
                return ResourceManager.GetString("K_436", resourceCulture);
            }
        }
        
        public static string K_4360 {
            get {
                return ResourceManager.GetString("K_4360", resourceCulture);
            }
        }
        
        public static string K_4361 {
            get {
                return ResourceManager.GetString("K_4361", resourceCulture);
            }
        }
        
        public static string K_4362 {
            get {
                return ResourceManager.GetString("K_4362", resourceCulture);
            }
        }
        
        public static string K_4363 {
            get {
                return ResourceManager.GetString("K_4363", resourceCulture);
            }
        }
        
        public static string K_4364 {
            get {
                return ResourceManager.GetString("K_4364", resourceCulture);
            }
        }
        
        public static string K_4365 {
            get {
                return ResourceManager.GetString("K_4365", resourceCulture);
            }
        }
        
        public static string K_4366 {
            get {
                return ResourceManager.GetString("K_4366", resourceCulture);
            }
        }
        
        public static string K_4367 {
            get {
                return ResourceManager.GetString("K_4367", resourceCulture);
            }
        }
        
        public static string K_4368 {
            get {
                return ResourceManager.GetString("K_4368", resourceCulture);
            }
        }
        
        public static string K_4369 {
            get {
                return ResourceManager.GetString("K_4369", resourceCulture);
            }
        }
        
        public static string K_437 {
            get {
                return ResourceManager.GetString("K_437", resourceCulture);
            }
        }
        
        public static string K_4370 {
            get {
                return ResourceManager.GetString("K_4370", resourceCulture);
            }
        }
        
        public static string K_4371 {
            get {
                return ResourceManager.GetString("K_4371", resourceCulture);
            }
        }
        
        public static string K_4372 {
            get {
                return ResourceManager.GetString("K_4372", resourceCulture);
            }
        }
        
        public static string K_4373 {
            get {
                return ResourceManager.GetString("K_4373", resourceCulture);
            }
        }
        
        public static string K_4374 {
            get {
                return ResourceManager.GetString("K_4374", resourceCulture);
            }
        }
        
        public static string K_4375 {
            get {
                return ResourceManager.GetString("K_4375", resourceCulture);
            }
        }
        
        public static string K_4376 {
            get {
                return ResourceManager.GetString("K_4376", resourceCulture);
            }
        }
        
        public static string K_4377 {
            get {
                return ResourceManager.GetString("K_4377", resourceCulture);
            }
        }
        
        public static string K_4378 {
            get {
                return ResourceManager.GetString("K_4378", resourceCulture);
            }
        }
        
        public static string K_4379 {
            get {
                return ResourceManager.GetString("K_4379", resourceCulture);
            }
        }
        
        public static string K_438 {
            get {
                return ResourceManager.GetString("K_438", resourceCulture);
            }
        }
        
        public static string K_4380 {
            get {
                return ResourceManager.GetString("K_4380", resourceCulture);
            }
        }
        
        public static string K_4381 {
            get {
                return ResourceManager.GetString("K_4381", resourceCulture);
            }
        }
        
        public static string K_4382 {
            get {
                return ResourceManager.GetString("K_4382", resourceCulture);
            }
        }
        
        public static string K_4383 {
            get {
                return ResourceManager.GetString("K_4383", resourceCulture);
            }
        }
        
        public static string K_4384 {
            get {
                return ResourceManager.GetString("K_4384", resourceCulture);
            }
        }
        
        public static string K_4385 {
            get {
                return ResourceManager.GetString("K_4385", resourceCulture);
            }
        }
        
        public static string K_4386 {
            get {
                return ResourceManager.GetString("K_4386", resourceCulture);
            }
        }
        
        public static string K_4387 {
            get {
                return ResourceManager.GetString("K_4387", resourceCulture);
            }
        }
        
        public static string K_4388 {
            get {
                return ResourceManager.GetString("K_4388", resourceCulture);
            }
        }
        
        public static string K_4389 {
            get {
                return ResourceManager.GetString("K_4389", resourceCulture);
            }
        }
        
        public static string K_439 {
            get {
                return ResourceManager.GetString("K_439", resourceCulture);
            }
        }
        
        public static string K_4390 {
            get {
                return ResourceManager.GetString("K_4390", resourceCulture);
            }
        }
        
        public static string K_4391 {
            get {
                return ResourceManager.GetString("K_4391", resourceCulture);
            }
        }
        
        public static string K_4392 {
            get {
                return ResourceManager.GetString("K_4392", resourceCulture);
            }
        }
        
        public static string K_4393 {
            get {
                return ResourceManager.GetString("K_4393", resourceCulture);
            }
        }
        
        public static string K_4394 {
            get {
                return ResourceManager.GetString("K_4394", resourceCulture);
            }
        }
        
        public static string K_4395 {
            get {
                return ResourceManager.GetString("K_4395", resourceCulture);
            }
        }
        
        public static string K_4396 {
            get {
                return ResourceManager.GetString("K_4396", resourceCulture);
            }
        }
        
        public static string K_4397 {
            get {
                return ResourceManager.GetString("K_4397", resourceCulture);
            }
        }
        
        public static string K_4398 {
            get {
                return ResourceManager.GetString("K_4398", resourceCulture);
            }
        }
        
        public static string K_4399 {
            get {
                return ResourceManager.GetString("K_4399", resourceCulture);
            }
        }
        
        public static string K_44 {
            get {
                return ResourceManager.GetString("K_44", resourceCulture);
            }
        }
        
        public static string K_440 {
            get {
                return ResourceManager.GetString("K_440", resourceCulture);
            }
        }
        
        public static string K_4400 {
            get {
                return ResourceManager.GetString("K_4400", resourceCulture);
            }
        }
        
        public static string K_4401 {
            get {
                return ResourceManager.GetString("K_4401", resourceCulture);
            }
        }
        
        public static string K_4402 {
            get {
                return ResourceManager.GetString("K_4402", resourceCulture);
            }
        }
        
        public static string K_4403 {
            get {
                return ResourceManager.GetString("K_4403", resourceCulture);
            }
        }
        
        public static string K_4404 {
            get {
                return ResourceManager.GetString("K_4404", resourceCulture);
            }
        }
        
        public static string K_4405 {
            get {
                return ResourceManager.GetString("K_4405", resourceCulture);
            }
        }
        
        public static string K_4406 {
            get {
                return ResourceManager.GetString("K_4406", resourceCulture);
            }
        }
        
        public static string K_4407 {
            get {
                return ResourceManager.GetString("K_4407", resourceCulture);
            }
        }
        
        public static string K_4408 {
            get {
                return ResourceManager.GetString("K_4408", resourceCulture);
            }
        }
        
        public static string K_4409 {
            get {
                return ResourceManager.GetString("K_4409", resourceCulture);
            }
        }
        
        public static string K_441 {
            get {
                return ResourceManager.GetString("K_441", resourceCulture);
            }
        }
        
        public static string K_4410 {
            get {
                return ResourceManager.GetString("K_4410", resourceCulture);
            }
        }
        
        public static string K_4411 {
            get {
                return ResourceManager.GetString("K_4411", resourceCulture);
            }
        }
        
        public static string K_4412 {
            get {
                return ResourceManager.GetString("K_4412", resourceCulture);
            }
        }
        
        public static string K_4413 {
            get {
                return ResourceManager.GetString("K_4413", resourceCulture);
            }
        }
        
        public static string K_4414 {
            get {
                return ResourceManager.GetString("K_4414", resourceCulture);
            }
        }
        
        public static string K_4415 {
            get {
                return ResourceManager.GetString("K_4415", resourceCulture);
            }
        }
        
        public static string K_4416 {
            get {
                return ResourceManager.GetString("K_4416", resourceCulture);
            }
        }

        public static string K_4417 {
            get {
                return ResourceManager.GetString("K_4417", resourceCulture);
            }
        }
        
        public static string K_4418 {
            get {
                return ResourceManager.GetString("K_4418", resourceCulture);
            }
        }
        
        public static string K_4419 {
            get {
                return ResourceManager.GetString("K_4419", resourceCulture);
            }
        }
        
        public static string K_442 {
            get {
                return ResourceManager.GetString("K_442", resourceCulture);
            }
        }
        
        public static string K_4420 {
            get {
                return ResourceManager.GetString("K_4420", resourceCulture);
            }
        }
        
        public static string K_4421 {
            get {
                return ResourceManager.GetString("K_4421", resourceCulture);
            }
        }
        
        public static string K_4422 {
            get {
                return ResourceManager.GetString("K_4422", resourceCulture);
            }
        }
        
        public static string K_4423 {
            get {
                return ResourceManager.GetString("K_4423", resourceCulture);
            }
        }
        
        public static string K_4424 {
            get {
                return ResourceManager.GetString("K_4424", resourceCulture);
            }
        }
        
        public static string K_4425 {
            get {
                return ResourceManager.GetString("K_4425", resourceCulture);
            }
        }
        
        public static string K_4426 {
            get {
                return ResourceManager.GetString("K_4426", resourceCulture);
            }
        }
        
        public static string K_4427 {
            get {
                return ResourceManager.GetString("K_4427", resourceCulture);
            }
        }
        
        public static string K_4428 {
            get {
                return ResourceManager.GetString("K_4428", resourceCulture);
            }
        }
        
        public static string K_4429 {
            get {
                return ResourceManager.GetString("K_4429", resourceCulture);
            }
        }
        
        public static string K_443 {
            get {
                return ResourceManager.GetString("K_443", resourceCulture);
            }
        }
        
        public static string K_4430 {
            get {
                return ResourceManager.GetString("K_4430", resourceCulture);
            }
        }
        
        public static string K_4431 {
            get {
                return ResourceManager.GetString("K_4431", resourceCulture);
            }
        }
        
        public static string K_4432 {
            get {
                return ResourceManager.GetString("K_4432", resourceCulture);
            }
        }
        
        public static string K_4433 {
            get {
                return ResourceManager.GetString("K_4433", resourceCulture);
            }
        }
        
        public static string K_4434 {
            get {
                return ResourceManager.GetString("K_4434", resourceCulture);
            }
        }
        
        public static string K_4435 {
            get {
                return ResourceManager.GetString("K_4435", resourceCulture);
            }
        }
        
        public static string K_4436 {
            get {
                return ResourceManager.GetString("K_4436", resourceCulture);
            }
        }
        
        public static string K_4437 {
            get {
                return ResourceManager.GetString("K_4437", resourceCulture);
            }
        }
        
        public static string K_4438 {
            get {
                return ResourceManager.GetString("K_4438", resourceCulture);
            }
        }
        
        public static string K_4439 {
            get {
                return ResourceManager.GetString("K_4439", resourceCulture);
            }
        }
        
        public static string K_444 {
            get {
                return ResourceManager.GetString("K_444", resourceCulture);
            }
        }
        
        public static string K_4440 {
            get {
                return ResourceManager.GetString("K_4440", resourceCulture);
            }
        }
        
        public static string K_4441 {
            get {
                return ResourceManager.GetString("K_4441", resourceCulture);
            }
        }
        
        public static string K_4442 {
            get {
                return ResourceManager.GetString("K_4442", resourceCulture);
            }
        }
        
        public static string K_4443 {
            get {
                return ResourceManager.GetString("K_4443", resourceCulture);
            }
        }
        
        public static string K_4444 {
            get {
                return ResourceManager.GetString("K_4444", resourceCulture);
            }
        }
        
        public static string K_4445 {
            get {
                return ResourceManager.GetString("K_4445", resourceCulture);
            }
        }

        public static string K_4446 {
            get {
                return ResourceManager.GetString("K_4446", resourceCulture);
            }
        }
        
        public static string K_4447 {
            get {
                return ResourceManager.GetString("K_4447", resourceCulture);
            }
        }
        
        public static string K_4448 {
            get {
                return ResourceManager.GetString("K_4448", resourceCulture);
            }
        }
        
        public static string K_4449 {
            get {
                return ResourceManager.GetString("K_4449", resourceCulture);
            }
        }
        
        public static string K_445 {
            get {
                return ResourceManager.GetString("K_445", resourceCulture);
            }
        }
        
        public static string K_4450 {
            get {
                return ResourceManager.GetString("K_4450", resourceCulture);
            }
        }
        
        public static string K_4451 {
            get {
                return ResourceManager.GetString("K_4451", resourceCulture);
            }
        }
        
        public static string K_4452 {
            get {
                return ResourceManager.GetString("K_4452", resourceCulture);
            }
        }
        
        public static string K_4453 {
            get {
                return ResourceManager.GetString("K_4453", resourceCulture);
            }
        }

        public static string K_4454 {
            get {
                return ResourceManager.GetString("K_4454", resourceCulture);
            }
        }

        public static string K_4455 {
            get {
                return ResourceManager.GetString("K_4455", resourceCulture);
            }
        }

        public static string K_4456 {
            get {
                return ResourceManager.GetString("K_4456", resourceCulture);
            }
        }

        public static string K_4457 {
            get {
                return ResourceManager.GetString("K_4457", resourceCulture);
            }
        }
        
        public static string K_4458 {
            get {
                return ResourceManager.GetString("K_4458", resourceCulture);
            }
        }
        
        public static string K_4459 {
            get {
                return ResourceManager.GetString("K_4459", resourceCulture);
            }
        }
        
        public static string K_446 {
            get {
                return ResourceManager.GetString("K_446", resourceCulture);
            }
        }
        
        public static string K_4460 {
            get {
                return ResourceManager.GetString("K_4460", resourceCulture);
            }
        }
        
        public static string K_4461 {
            get {
                return ResourceManager.GetString("K_4461", resourceCulture);
            }
        }
        
        public static string K_4462 {
            get {
                return ResourceManager.GetString("K_4462", resourceCulture);
            }
        }
        
        public static string K_4463 {
            get {
                return ResourceManager.GetString("K_4463", resourceCulture);
            }
        }
        
        public static string K_4464 {
            get {
                return ResourceManager.GetString("K_4464", resourceCulture);
            }
        }
        
        public static string K_4465 {
            get {
                return ResourceManager.GetString("K_4465", resourceCulture);
            }
        }
        
        public static string K_4466 {
            get {
                return ResourceManager.GetString("K_4466", resourceCulture);
            }
        }
        
        public static string K_4467 {
            get {
                return ResourceManager.GetString("K_4467", resourceCulture);
            }
        }
        
        public static string K_4468 {
            get {
                return ResourceManager.GetString("K_4468", resourceCulture);
            }
        }
        
        public static string K_4469 {
            get {
                return ResourceManager.GetString("K_4469", resourceCulture);
            }
        }
        
        public static string K_447 {
            get {
                return ResourceManager.GetString("K_447", resourceCulture);
            }
        }
        
        public static string K_4470 {
            get {
                return ResourceManager.GetString("K_4470", resourceCulture);
            }
        }
        
        public static string K_4471 {
            get {
                return ResourceManager.GetString("K_4471", resourceCulture);
            }
        }
        
        public static string K_4472 {
            get {
                return ResourceManager.GetString("K_4472", resourceCulture);
            }
        }
        
        public static string K_4473 {
            get {
                return ResourceManager.GetString("K_4473", resourceCulture);
            }
        }
        
        public static string K_4474 {
            get {
                return ResourceManager.GetString("K_4474", resourceCulture);
            }
        }
        
        public static string K_4475 {
            get {
                return ResourceManager.GetString("K_4475", resourceCulture);
            }
        }
        
        public static string K_4476 {
            get {
                return ResourceManager.GetString("K_4476", resourceCulture);
            }
        }
        
        public static string K_4477 {
            get {
                return ResourceManager.GetString("K_4477", resourceCulture);
            }
        }
        
        public static string K_4478 {
            get {
                return ResourceManager.GetString("K_4478", resourceCulture);
            }
        }
        
        public static string K_4479 {
            get {
                return ResourceManager.GetString("K_4479", resourceCulture);
            }
        }
        
        public static string K_448 {
            get {
                return ResourceManager.GetString("K_448", resourceCulture);
            }
        }
        
        public static string K_4480 {
            get {
                return ResourceManager.GetString("K_4480", resourceCulture);
            }
        }
        
        public static string K_4481 {
            get {
                return ResourceManager.GetString("K_4481", resourceCulture);
            }
        }
        
        public static string K_4482 {
            get {
                return ResourceManager.GetString("K_4482", resourceCulture);
            }
        }
        
        public static string K_4483 {
            get {
                return ResourceManager.GetString("K_4483", resourceCulture);
            }
        }
        
        public static string K_4484 {
            get {
                return ResourceManager.GetString("K_4484", resourceCulture);
            }
        }
        
        public static string K_4485 {
            get {
                return ResourceManager.GetString("K_4485", resourceCulture);
            }
        }

        public static string K_4486 {
            get {
                return ResourceManager.GetString("K_4486", resourceCulture);
            }
        }
        
        public static string K_4487 {
            get {
                return ResourceManager.GetString("K_4487", resourceCulture);
            }
        }
        
        public static string K_4488 {
            get {
                return ResourceManager.GetString("K_4488", resourceCulture);
            }
        }
        
        public static string K_4489 {
            get {
                return ResourceManager.GetString("K_4489", resourceCulture);
            }
        }
        
        public static string K_449 {
            get {
                return ResourceManager.GetString("K_449", resourceCulture);
            }
        }
        
        public static string K_4490 {
            get {
                return ResourceManager.GetString("K_4490", resourceCulture);
            }
        }

        public static string K_4491 {
            get {
                return ResourceManager.GetString("K_4491", resourceCulture);
            }
        }
        
        public static string K_4492 {
            get {
                return ResourceManager.GetString("K_4492", resourceCulture);
            }
        }
        
        public static string K_4493 {
            get {
                return ResourceManager.GetString("K_4493", resourceCulture);
            }
        }
        
        public static string K_4494 {
            get {
                return ResourceManager.GetString("K_4494", resourceCulture);
            }
        }
        
        public static string K_4495 {
            get {
                return ResourceManager.GetString("K_4495", resourceCulture);
            }
        }
        
        public static string K_4496 {
            get {
                return ResourceManager.GetString("K_4496", resourceCulture);
            }
        }
        
        public static string K_4497 {
            get {
                return ResourceManager.GetString("K_4497", resourceCulture);
            }
        }
        
        public static string K_4498 {
            get {
                return ResourceManager.GetString("K_4498", resourceCulture);
            }
        }
        
        public static string K_4499 {
            get {
                return ResourceManager.GetString("K_4499", resourceCulture);
            }
        }
        
        public static string K_45 {
            get {
                return ResourceManager.GetString("K_45", resourceCulture);
            }
        }
        
        public static string K_450 {
            get {
                return ResourceManager.GetString("K_450", resourceCulture);
            }
        }
        
        public static string K_4500 {
            get {
                return ResourceManager.GetString("K_4500", resourceCulture);
            }
        }
        
        public static string K_4501 {
            get {
                return ResourceManager.GetString("K_4501", resourceCulture);
            }
        }
        
        public static string K_4502 {
            get {
                return ResourceManager.GetString("K_4502", resourceCulture);
            }
        }
        
        public static string K_4503 {
            get {
                return ResourceManager.GetString("K_4503", resourceCulture);
            }
        }

        public static string K_4504 {
            get {
                return ResourceManager.GetString("K_4504", resourceCulture);
            }
        }

        public static string K_4505 {
            get {
                return ResourceManager.GetString("K_4505", resourceCulture);
            }
        }
        
        public static string K_4506 {
            get {
                return ResourceManager.GetString("K_4506", resourceCulture);
            }
        }
        
        public static string K_4507 {
            get {
                return ResourceManager.GetString("K_4507", resourceCulture);
            }
        }
        
        public static string K_4508 {
            get {
                return ResourceManager.GetString("K_4508", resourceCulture);
            }
        }
        
        public static string K_4509 {
            get {
                return ResourceManager.GetString("K_4509", resourceCulture);
            }
        }
        
        public static string K_451 {
            get {
                return ResourceManager.GetString("K_451", resourceCulture);
            }
        }
        
        public static string K_4510 {
            get {
                return ResourceManager.GetString("K_4510", resourceCulture);
            }
        }
        
        public static string K_4511 {
            get {
                return ResourceManager.GetString("K_4511", resourceCulture);
            }
        }
        
        public static string K_4512 {
            get {
                return ResourceManager.GetString("K_4512", resourceCulture);
            }
        }
        
        public static string K_4513 {
            get {
                return ResourceManager.GetString("K_4513", resourceCulture);
            }
        }
        
        public static string K_4514 {
            get {
                return ResourceManager.GetString("K_4514", resourceCulture);
            }
        }
        
        public static string K_4515 {
            get {
                return ResourceManager.GetString("K_4515", resourceCulture);
            }
        }
        
        public static string K_4516 {
            get {
                return ResourceManager.GetString("K_4516", resourceCulture);
            }
        }
        
        public static string K_4517 {
            get {
                return ResourceManager.GetString("K_4517", resourceCulture);
            }
        }
        
        public static string K_4518 {
            get {
                return ResourceManager.GetString("K_4518", resourceCulture);
            }
        }
        
        public static string K_4519 {
            get {
                return ResourceManager.GetString("K_4519", resourceCulture);
            }
        }
        
        public static string K_452 {
            get {
                return ResourceManager.GetString("K_452", resourceCulture);
            }
        }
        
        public static string K_4520 {
            get {
                return ResourceManager.GetString("K_4520", resourceCulture);
            }
        }
        
        public static string K_4521 {
            get {
                return ResourceManager.GetString("K_4521", resourceCulture);
            }
        }
        
        public static string K_4522 {
            get {
                return ResourceManager.GetString("K_4522", resourceCulture);
            }
        }
        
        public static string K_4523 {
            get {
                return ResourceManager.GetString("K_4523", resourceCulture);
            }
        }
        
        public static string K_4524 {
            get {
                return ResourceManager.GetString("K_4524", resourceCulture);
            }
        }
        
        public static string K_4525 {
            get {
                return ResourceManager.GetString("K_4525", resourceCulture);
            }
        }
        
        public static string K_4526 {
            get {
                return ResourceManager.GetString("K_4526", resourceCulture);
            }
        }
        
        public static string K_4527 {
            get {
                return ResourceManager.GetString("K_4527", resourceCulture);
            }
        }
        
        public static string K_4528 {
            get {
                return ResourceManager.GetString("K_4528", resourceCulture);
            }
        }
        
        public static string K_4529 {
            get {
                return ResourceManager.GetString("K_4529", resourceCulture);
            }
        }
        
        public static string K_453 {
            get {
                return ResourceManager.GetString("K_453", resourceCulture);
            }
        }
        
        public static string K_4530 {
            get {
                return ResourceManager.GetString("K_4530", resourceCulture);
            }
        }
        
        public static string K_4531 {
            get {
                return ResourceManager.GetString("K_4531", resourceCulture);
            }
        }
        
        public static string K_4532 {
            get {
                return ResourceManager.GetString("K_4532", resourceCulture);
            }
        }
    }
}
