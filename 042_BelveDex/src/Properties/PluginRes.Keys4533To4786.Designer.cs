namespace BelveDex.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class PluginRes {
        
        public static string K_4533 {
            get {
                return ResourceManager.GetString("K_4533", resourceCulture);
            }
        }
        
        public static string K_4534 {
            get {
                return ResourceManager.GetString("K_4534", resourceCulture);
            }
        }
        
        public static string K_4535 {
            get {
                return ResourceManager.GetString("K_4535", resourceCulture);
            }
        }
        
        public static string K_4536 {
            get {
                return ResourceManager.GetString("K_4536", resourceCulture);
            }
        }
        
        public static string K_4537 {
            get {
                return ResourceManager.GetString("K_4537", resourceCulture);
            }
        }
        
        public static string K_4538 {
            get {
                return ResourceManager.GetString("K_4538", resourceCulture);
            }
        }
        
        public static string K_4539 {
            get {
                return ResourceManager.GetString("K_4539", resourceCulture);
            }
        }
        
        public static string K_454 {
            get {
                return ResourceManager.GetString("K_454", resourceCulture);
            }
        }
        
        public static string K_4540 {
            get {
                return ResourceManager.GetString("K_4540", resourceCulture);
            }
        }
        
        public static string K_4541 {
            get {
                return ResourceManager.GetString("K_4541", resourceCulture);
            }
        }
        
        public static string K_4542 {
            get {
                return ResourceManager.GetString("K_4542", resourceCulture);
            }
        }
        
        public static string K_4543 {
            get {
                return ResourceManager.GetString("K_4543", resourceCulture);
            }
        }
        
        public static string K_4544 {
            get {
                return ResourceManager.GetString("K_4544", resourceCulture);
            }
        }
        
        public static string K_4545 {
            get {
                return ResourceManager.GetString("K_4545", resourceCulture);
            }
        }
        
        public static string K_4546 {
            get {
                return ResourceManager.GetString("K_4546", resourceCulture);
            }
        }
        
        public static string K_4547 {
            get {
                return ResourceManager.GetString("K_4547", resourceCulture);
            }
        }
        
        public static string K_4548 {
            get {
                return ResourceManager.GetString("K_4548", resourceCulture);
            }
        }
        
        public static string K_4549 {
            get {
                return ResourceManager.GetString("K_4549", resourceCulture);
            }
        }
        
        public static string K_455 {
            get {
                return ResourceManager.GetString("K_455", resourceCulture);
            }
        }
        
        public static string K_4550 {
            get {
                return ResourceManager.GetString("K_4550", resourceCulture);
            }
        }
        
        public static string K_4551 {
            get {
                return ResourceManager.GetString("K_4551", resourceCulture);
            }
        }
        
        public static string K_4552 {
            get {
                return ResourceManager.GetString("K_4552", resourceCulture);
            }
        }
        
        public static string K_4553 {
            get {
                return ResourceManager.GetString("K_4553", resourceCulture);
            }
        }
        
        public static string K_4554 {
            get {
                return ResourceManager.GetString("K_4554", resourceCulture);
            }
        }
        
        public static string K_4555 {
            get {
                return ResourceManager.GetString("K_4555", resourceCulture);
            }
        }
        
        public static string K_4556 {
            get {
                return ResourceManager.GetString("K_4556", resourceCulture);
            }
        }
        
        public static string K_4557 {
            get {
                return ResourceManager.GetString("K_4557", resourceCulture);
            }
        }
        
        public static string K_4558 {
            get {
                return ResourceManager.GetString("K_4558", resourceCulture);
            }
        }
        
        public static string K_4559 {
            get {
                return ResourceManager.GetString("K_4559", resourceCulture);
            }
        }
        
        public static string K_456 {
            get {
                return ResourceManager.GetString("K_456", resourceCulture);
            }
        }
        
        public static string K_4560 {
            get {
                return ResourceManager.GetString("K_4560", resourceCulture);
            }
        }
        
        public static string K_4561 {
            get {
                return ResourceManager.GetString("K_4561", resourceCulture);
            }
        }
        
        public static string K_4562 {
            get {
                return ResourceManager.GetString("K_4562", resourceCulture);
            }
        }
        
        public static string K_4563 {
            get {
                return ResourceManager.GetString("K_4563", resourceCulture);
            }
        }
        
        public static string K_4564 {
            get {
                return ResourceManager.GetString("K_4564", resourceCulture);
            }
        }
        
        public static string K_4565 {
            get {
                return ResourceManager.GetString("K_4565", resourceCulture);
            }
        }
        
        public static string K_4566 {
            get {
                return ResourceManager.GetString("K_4566", resourceCulture);
            }
        }
        
        public static string K_4567 {
            get {
                return ResourceManager.GetString("K_4567", resourceCulture);
            }
        }
        
        public static string K_4568 {
            get {
                return ResourceManager.GetString("K_4568", resourceCulture);
            }
        }
        
        public static string K_4569 {
            get {
                return ResourceManager.GetString("K_4569", resourceCulture);
            }
        }
        
        public static string K_457 {
            get {
                return ResourceManager.GetString("K_457", resourceCulture);
            }
        }
        
        public static string K_4570 {
            get {
                return ResourceManager.GetString("K_4570", resourceCulture);
            }
        }
        
        public static string K_4571 {
            get {
                return ResourceManager.GetString("K_4571", resourceCulture);
            }
        }
        
        public static string K_4572 {
            get {
                return ResourceManager.GetString("K_4572", resourceCulture);
            }
        }
        
        public static string K_4573 {
            get {
                return ResourceManager.GetString("K_4573", resourceCulture);
            }
        }
        
        public static string K_4574 {
            get {
                return ResourceManager.GetString("K_4574", resourceCulture);
            }
        }
        
        public static string K_4575 {
            get {
                return ResourceManager.GetString("K_4575", resourceCulture);
            }
        }
        
        public static string K_4576 {
            get {
                return ResourceManager.GetString("K_4576", resourceCulture);
            }
        }
        
        public static string K_4577 {
            get {
                return ResourceManager.GetString("K_4577", resourceCulture);
            }
        }
        
        public static string K_4578 {
            get {
                return ResourceManager.GetString("K_4578", resourceCulture);
            }
        }
        
        public static string K_4579 {
            get {
                return ResourceManager.GetString("K_4579", resourceCulture);
            }
        }
        
        public static string K_458 {
            get {
                return ResourceManager.GetString("K_458", resourceCulture);
            }
        }
        
        public static string K_4580 {
            get {
                return ResourceManager.GetString("K_4580", resourceCulture);
            }
        }
        
        public static string K_4581 {
            get {
                return ResourceManager.GetString("K_4581", resourceCulture);
            }
        }
        
        public static string K_4582 {
            get {
                return ResourceManager.GetString("K_4582", resourceCulture);
            }
        }
        
        public static string K_4583 {
            get {
                return ResourceManager.GetString("K_4583", resourceCulture);
            }
        }
        
        public static string K_4584 {
            get {
                return ResourceManager.GetString("K_4584", resourceCulture);
            }
        }
        
        public static string K_4585 {
            get {
                return ResourceManager.GetString("K_4585", resourceCulture);
            }
        }
        
        public static string K_4586 {
            get {
                return ResourceManager.GetString("K_4586", resourceCulture);
            }
        }
        
        public static string K_4587 {
            get {
                return ResourceManager.GetString("K_4587", resourceCulture);
            }
        }
        
        public static string K_4588 {
            get {
                return ResourceManager.GetString("K_4588", resourceCulture);
            }
        }
        
        public static string K_4589 {
            get {
                return ResourceManager.GetString("K_4589", resourceCulture);
            }
        }
        
        public static string K_459 {
            get {
                return ResourceManager.GetString("K_459", resourceCulture);
            }
        }
        
        public static string K_4590 {
            get {
                return ResourceManager.GetString("K_4590", resourceCulture);
            }
        }
        
        public static string K_4591 {
            get {
                return ResourceManager.GetString("K_4591", resourceCulture);
            }
        }
        
        public static string K_4592 {
            get {
                return ResourceManager.GetString("K_4592", resourceCulture);
            }
        }
        
        public static string K_4593 {
            get {
                return ResourceManager.GetString("K_4593", resourceCulture);
            }
        }
        
        public static string K_4594 {
            get {
                return ResourceManager.GetString("K_4594", resourceCulture);
            }
        }
        
        public static string K_4595 {
            get {
                return ResourceManager.GetString("K_4595", resourceCulture);
            }
        }
        
        public static string K_4596 {
            get {
                return ResourceManager.GetString("K_4596", resourceCulture);
            }
        }
        
        public static string K_4597 {
            get {
                return ResourceManager.GetString("K_4597", resourceCulture);
            }
        }
        
        public static string K_4598 {
            get {
                return ResourceManager.GetString("K_4598", resourceCulture);
            }
        }
        
        public static string K_4599 {
            get {
                return ResourceManager.GetString("K_4599", resourceCulture);
            }
        }
        
        public static string K_46 {
            get {
                return ResourceManager.GetString("K_46", resourceCulture);
            }
        }
        
        public static string K_460 {
            get {
                return ResourceManager.GetString("K_460", resourceCulture);
            }
        }
        
        public static string K_4600 {
            get {
                return ResourceManager.GetString("K_4600", resourceCulture);
            }
        }
        
        public static string K_4601 {
            get {
                return ResourceManager.GetString("K_4601", resourceCulture);
            }
        }
        
        public static string K_4602 {
            get {
                return ResourceManager.GetString("K_4602", resourceCulture);
            }
        }
        
        public static string K_4603 {
            get {
                return ResourceManager.GetString("K_4603", resourceCulture);
            }
        }
        
        public static string K_4604 {
            get {
                return ResourceManager.GetString("K_4604", resourceCulture);
            }
        }
        
        public static string K_4605 {
            get {
                return ResourceManager.GetString("K_4605", resourceCulture);
            }
        }
        
        public static string K_4606 {
            get {
                return ResourceManager.GetString("K_4606", resourceCulture);
            }
        }
        
        public static string K_4607 {
            get {
                return ResourceManager.GetString("K_4607", resourceCulture);
            }
        }
        
        public static string K_4608 {
            get {
                return ResourceManager.GetString("K_4608", resourceCulture);
            }
        }
        
        public static string K_4609 {
            get {
                return ResourceManager.GetString("K_4609", resourceCulture);
            }
        }
        
        public static string K_461 {
            get {
                return ResourceManager.GetString("K_461", resourceCulture);
            }
        }
        
        public static string K_4610 {
            get {
                return ResourceManager.GetString("K_4610", resourceCulture);
            }
        }
        
        public static string K_4611 {
            get {
                return ResourceManager.GetString("K_4611", resourceCulture);
            }
        }
        
        public static string K_4612 {
            get {
                return ResourceManager.GetString("K_4612", resourceCulture);
            }
        }
        
        public static string K_4613 {
            get {
                return ResourceManager.GetString("K_4613", resourceCulture);
            }
        }
        
        public static string K_4614 {
            get {
                return ResourceManager.GetString("K_4614", resourceCulture);
            }
        }
        
        public static string K_4615 {
            get {
                return ResourceManager.GetString("K_4615", resourceCulture);
            }
        }
        
        public static string K_4616 {
            get {
                return ResourceManager.GetString("K_4616", resourceCulture);
            }
        }
        
        public static string K_4617 {
            get {
                return ResourceManager.GetString("K_4617", resourceCulture);
            }
        }
        
        public static string K_4618 {
            get {
                return ResourceManager.GetString("K_4618", resourceCulture);
            }
        }
        
        public static string K_4619 {
            get {
                return ResourceManager.GetString("K_4619", resourceCulture);
            }
        }
        
        public static string K_462 {
            get {
                return ResourceManager.GetString("K_462", resourceCulture);
            }
        }
        
        public static string K_4620 {
            get {
                return ResourceManager.GetString("K_4620", resourceCulture);
            }
        }
        
        public static string K_4621 {
            get {
                return ResourceManager.GetString("K_4621", resourceCulture);
            }
        }
        
        public static string K_4622 {
            get {
                return ResourceManager.GetString("K_4622", resourceCulture);
            }
        }
        
        public static string K_4623 {
            get {
                return ResourceManager.GetString("K_4623", resourceCulture);
            }
        }
        
        public static string K_4624 {
            get {
                return ResourceManager.GetString("K_4624", resourceCulture);
            }
        }
        
        public static string K_4625 {
            get {
                return ResourceManager.GetString("K_4625", resourceCulture);
            }
        }
        
        public static string K_4626 {
            get {
                return ResourceManager.GetString("K_4626", resourceCulture);
            }
        }
        
        public static string K_4627 {
            get {
                return ResourceManager.GetString("K_4627", resourceCulture);
            }
        }
        
        public static string K_4628 {
            get {
                return ResourceManager.GetString("K_4628", resourceCulture);
            }
        }
        
        public static string K_4629 {
            get {
                return ResourceManager.GetString("K_4629", resourceCulture);
            }
        }
        
        public static string K_463 {
            get {
                return ResourceManager.GetString("K_463", resourceCulture);
            }
        }
        
        public static string K_4630 {
            get {
                return ResourceManager.GetString("K_4630", resourceCulture);
            }
        }
        
        public static string K_4631 {
            get {
                return ResourceManager.GetString("K_4631", resourceCulture);
            }
        }
        
        public static string K_4632 {
            get {
                return ResourceManager.GetString("K_4632", resourceCulture);
            }
        }
        
        public static string K_4633 {
            get {
                return ResourceManager.GetString("K_4633", resourceCulture);
            }
        }
        
        public static string K_4634 {
            get {
                return ResourceManager.GetString("K_4634", resourceCulture);
            }
        }
        
        public static string K_4635 {
            get {
                return ResourceManager.GetString("K_4635", resourceCulture);
            }
        }
        
        public static string K_4636 {
            get {
                return ResourceManager.GetString("K_4636", resourceCulture);
            }
        }
        
        public static string K_4637 {
            get {
                return ResourceManager.GetString("K_4637", resourceCulture);
            }
        }
        
        public static string K_4638 {
            get {
                return ResourceManager.GetString("K_4638", resourceCulture);
            }
        }
        
        public static string K_4639 {
            get {
                return ResourceManager.GetString("K_4639", resourceCulture);
            }
        }
        
        public static string K_464 {
            get {
                return ResourceManager.GetString("K_464", resourceCulture);
            }
        }
        
        public static string K_4640 {
            get {
                return ResourceManager.GetString("K_4640", resourceCulture);
            }
        }
        
        public static string K_4641 {
            get {
                return ResourceManager.GetString("K_4641", resourceCulture);
            }
        }
        
        public static string K_4642 {
            get {
                return ResourceManager.GetString("K_4642", resourceCulture);
            }
        }
        
        public static string K_4643 {
            get {
                return ResourceManager.GetString("K_4643", resourceCulture);
            }
        }
        
        public static string K_4644 {
            get {
                return ResourceManager.GetString("K_4644", resourceCulture);
            }
        }
        
        public static string K_4645 {
            get {
                return ResourceManager.GetString("K_4645", resourceCulture);
            }
        }
        
        public static string K_4646 {
            get {
                return ResourceManager.GetString("K_4646", resourceCulture);
            }
        }
        
        public static string K_4647 {
            get {
                return ResourceManager.GetString("K_4647", resourceCulture);
            }
        }
        
        public static string K_4648 {
            get {
                return ResourceManager.GetString("K_4648", resourceCulture);
            }
        }
        
        public static string K_4649 {
            get {
                return ResourceManager.GetString("K_4649", resourceCulture);
            }
        }
        
        public static string K_465 {
            get {
                return ResourceManager.GetString("K_465", resourceCulture);
            }
        }
        
        public static string K_4650 {
            get {
                return ResourceManager.GetString("K_4650", resourceCulture);
            }
        }
        
        public static string K_4651 {
            get {
                return ResourceManager.GetString("K_4651", resourceCulture);
            }
        }
        
        public static string K_4652 {
            get {
                return ResourceManager.GetString("K_4652", resourceCulture);
            }
        }
        
        public static string K_4653 {
            get {
                return ResourceManager.GetString("K_4653", resourceCulture);
            }
        }
        
        public static string K_4654 {
            get {
                return ResourceManager.GetString("K_4654", resourceCulture);
            }
        }
        
        public static string K_4655 {
            get {
                return ResourceManager.GetString("K_4655", resourceCulture);
            }
        }
        
        public static string K_4656 {
            get {
                return ResourceManager.GetString("K_4656", resourceCulture);
            }
        }
        
        public static string K_4657 {
            get {
                return ResourceManager.GetString("K_4657", resourceCulture);
            }
        }
        
        public static string K_4658 {
            get {
                return ResourceManager.GetString("K_4658", resourceCulture);
            }
        }
        
        public static string K_4659 {
            get {
                return ResourceManager.GetString("K_4659", resourceCulture);
            }
        }
        
        public static string K_466 {
            get {
                return ResourceManager.GetString("K_466", resourceCulture);
            }
        }
        
        public static string K_4660 {
            get {
                return ResourceManager.GetString("K_4660", resourceCulture);
            }
        }
        
        public static string K_4661 {
            get {
                return ResourceManager.GetString("K_4661", resourceCulture);
            }
        }
        
        public static string K_4662 {
            get {
                return ResourceManager.GetString("K_4662", resourceCulture);
            }
        }
        
        public static string K_4663 {
            get {
                return ResourceManager.GetString("K_4663", resourceCulture);
            }
        }
        
        public static string K_4664 {
            get {
                return ResourceManager.GetString("K_4664", resourceCulture);
            }
        }
        
        public static string K_4665 {
            get {
                return ResourceManager.GetString("K_4665", resourceCulture);
            }
        }
        
        public static string K_4666 {
            get {
                return ResourceManager.GetString("K_4666", resourceCulture);
            }
        }
        
        public static string K_4667 {
            get {
                return ResourceManager.GetString("K_4667", resourceCulture);
            }
        }
        
        public static string K_4668 {
            get {
                return ResourceManager.GetString("K_4668", resourceCulture);
            }
        }
        
        public static string K_4669 {
            get {
                return ResourceManager.GetString("K_4669", resourceCulture);
            }
        }
        
        public static string K_467 {
            get {
                return ResourceManager.GetString("K_467", resourceCulture);
            }
        }
        
        public static string K_4670 {
            get {
                return ResourceManager.GetString("K_4670", resourceCulture);
            }
        }
        
        public static string K_4671 {
            get {
                return ResourceManager.GetString("K_4671", resourceCulture);
            }
        }
        
        public static string K_4672 {
            get {
                return ResourceManager.GetString("K_4672", resourceCulture);
            }
        }
        
        public static string K_4673 {
            get {
                return ResourceManager.GetString("K_4673", resourceCulture);
            }
        }
        
        public static string K_4674 {
            get {
                return ResourceManager.GetString("K_4674", resourceCulture);
            }
        }
        
        public static string K_4675 {
            get {
                return ResourceManager.GetString("K_4675", resourceCulture);
            }
        }
        
        public static string K_4676 {
            get {
                return ResourceManager.GetString("K_4676", resourceCulture);
            }
        }
        
        public static string K_4677 {
            get {
                return ResourceManager.GetString("K_4677", resourceCulture);
            }
        }
        
        public static string K_4678 {
            get {
                return ResourceManager.GetString("K_4678", resourceCulture);
            }
        }
        
        public static string K_4679 {
            get {
                return ResourceManager.GetString("K_4679", resourceCulture);
            }
        }
        
        public static string K_468 {
            get {
                return ResourceManager.GetString("K_468", resourceCulture);
            }
        }
        
        public static string K_4680 {
            get {
                return ResourceManager.GetString("K_4680", resourceCulture);
            }
        }
        
        public static string K_4681 {
            get {
                return ResourceManager.GetString("K_4681", resourceCulture);
            }
        }
        
        public static string K_4682 {
            get {
                return ResourceManager.GetString("K_4682", resourceCulture);
            }
        }
        
        public static string K_4683 {
            get {
                return ResourceManager.GetString("K_4683", resourceCulture);
            }
        }
        
        public static string K_4684 {
            get {
                return ResourceManager.GetString("K_4684", resourceCulture);
            }
        }
        
        public static string K_4685 {
            get {
                return ResourceManager.GetString("K_4685", resourceCulture);
            }
        }
        
        public static string K_4686 {
            get {
                return ResourceManager.GetString("K_4686", resourceCulture);
            }
        }
        
        public static string K_4687 {
            get {
                return ResourceManager.GetString("K_4687", resourceCulture);
            }
        }
        
        public static string K_4688 {
            get {
                return ResourceManager.GetString("K_4688", resourceCulture);
            }
        }
        
        public static string K_4689 {
            get {
                return ResourceManager.GetString("K_4689", resourceCulture);
            }
        }
        
        public static string K_469 {
            get {
                return ResourceManager.GetString("K_469", resourceCulture);
            }
        }
        
        public static string K_4690 {
            get {
                return ResourceManager.GetString("K_4690", resourceCulture);
            }
        }
        
        public static string K_4691 {
            get {
                return ResourceManager.GetString("K_4691", resourceCulture);
            }
        }
        
        public static string K_4692 {
            get {
                return ResourceManager.GetString("K_4692", resourceCulture);
            }
        }
        
        public static string K_4693 {
            get {
                return ResourceManager.GetString("K_4693", resourceCulture);
            }
        }
        
        public static string K_4694 {
            get {
                return ResourceManager.GetString("K_4694", resourceCulture);
            }
        }
        
        public static string K_4695 {
            get {
                return ResourceManager.GetString("K_4695", resourceCulture);
            }
        }
        
        public static string K_4696 {
            get {
                return ResourceManager.GetString("K_4696", resourceCulture);
            }
        }
        
        public static string K_4697 {
            get {
                return ResourceManager.GetString("K_4697", resourceCulture);
            }
        }
        
        public static string K_4698 {
            get {
                return ResourceManager.GetString("K_4698", resourceCulture);
            }
        }
        
        public static string K_4699 {
            get {
                return ResourceManager.GetString("K_4699", resourceCulture);
            }
        }
        
        public static string K_47 {
            get {
                return ResourceManager.GetString("K_47", resourceCulture);
            }
        }
        
        public static string K_470 {
            get {
                return ResourceManager.GetString("K_470", resourceCulture);
            }
        }
        
        public static string K_4700 {
            get {
                return ResourceManager.GetString("K_4700", resourceCulture);
            }
        }
        
        public static string K_4701 {
            get {
                return ResourceManager.GetString("K_4701", resourceCulture);
            }
        }
        
        public static string K_4702 {
            get {
                return ResourceManager.GetString("K_4702", resourceCulture);
            }
        }
        
        public static string K_4703 {
            get {
                return ResourceManager.GetString("K_4703", resourceCulture);
            }
        }
        
        public static string K_4704 {
            get {
                return ResourceManager.GetString("K_4704", resourceCulture);
            }
        }
        
        public static string K_4705 {
            get {
                return ResourceManager.GetString("K_4705", resourceCulture);
            }
        }
        
        public static string K_4706 {
            get {
                return ResourceManager.GetString("K_4706", resourceCulture);
            }
        }
        
        public static string K_4707 {
            get {
                return ResourceManager.GetString("K_4707", resourceCulture);
            }
        }
        
        public static string K_4708 {
            get {
                return ResourceManager.GetString("K_4708", resourceCulture);
            }
        }
        
        public static string K_4709 {
            get {
                return ResourceManager.GetString("K_4709", resourceCulture);
            }
        }
        
        public static string K_471 {
            get {
                return ResourceManager.GetString("K_471", resourceCulture);
            }
        }
        
        public static string K_4710 {
            get {
                return ResourceManager.GetString("K_4710", resourceCulture);
            }
        }
        
        public static string K_4711 {
            get {
                return ResourceManager.GetString("K_4711", resourceCulture);
            }
        }
        
        public static string K_4712 {
            get {
                return ResourceManager.GetString("K_4712", resourceCulture);
            }
        }
        
        public static string K_4713 {
            get {
                return ResourceManager.GetString("K_4713", resourceCulture);
            }
        }
        
        public static string K_4714 {
            get {
                return ResourceManager.GetString("K_4714", resourceCulture);
            }
        }
        
        public static string K_4715 {
            get {
                return ResourceManager.GetString("K_4715", resourceCulture);
            }
        }
        
        public static string K_4716 {
            get {
                return ResourceManager.GetString("K_4716", resourceCulture);
            }
        }
        
        public static string K_4717 {
            get {
                return ResourceManager.GetString("K_4717", resourceCulture);
            }
        }
        
        public static string K_4718 {
            get {
                return ResourceManager.GetString("K_4718", resourceCulture);
            }
        }
        
        public static string K_4719 {
            get {
                return ResourceManager.GetString("K_4719", resourceCulture);
            }
        }
        
        public static string K_472 {
            get {
                return ResourceManager.GetString("K_472", resourceCulture);
            }
        }
        
        public static string K_4720 {
            get {
                return ResourceManager.GetString("K_4720", resourceCulture);
            }
        }
        
        public static string K_4721 {
            get {
                return ResourceManager.GetString("K_4721", resourceCulture);
            }
        }
        
        public static string K_4722 {
            get {
                return ResourceManager.GetString("K_4722", resourceCulture);
            }
        }
        
        public static string K_4723 {
            get {
                return ResourceManager.GetString("K_4723", resourceCulture);
            }
        }
        
        public static string K_4724 {
            get {
                return ResourceManager.GetString("K_4724", resourceCulture);
            }
        }
        
        public static string K_4725 {
            get {
                return ResourceManager.GetString("K_4725", resourceCulture);
            }
        }
        
        public static string K_4726 {
            get {
                return ResourceManager.GetString("K_4726", resourceCulture);
            }
        }
        
        public static string K_4727 {
            get {
                return ResourceManager.GetString("K_4727", resourceCulture);
            }
        }
        
        public static string K_4728 {
            get {
                return ResourceManager.GetString("K_4728", resourceCulture);
            }
        }
        
        public static string K_4729 {
            get {
                return ResourceManager.GetString("K_4729", resourceCulture);
            }
        }
        
        public static string K_473 {
            get {
                return ResourceManager.GetString("K_473", resourceCulture);
            }
        }
        
        public static string K_4730 {
            get {
                return ResourceManager.GetString("K_4730", resourceCulture);
            }
        }
        
        public static string K_4731 {
            get {
                return ResourceManager.GetString("K_4731", resourceCulture);
            }
        }
        
        public static string K_4732 {
            get {
                return ResourceManager.GetString("K_4732", resourceCulture);
            }
        }
        
        public static string K_4733 {
            get {
                return ResourceManager.GetString("K_4733", resourceCulture);
            }
        }
        
        public static string K_4734 {
            get {
                return ResourceManager.GetString("K_4734", resourceCulture);
            }
        }
        
        public static string K_4735 {
            get {
                return ResourceManager.GetString("K_4735", resourceCulture);
            }
        }
        
        public static string K_4736 {
            get {
                return ResourceManager.GetString("K_4736", resourceCulture);
            }
        }
        
        public static string K_4737 {
            get {
                return ResourceManager.GetString("K_4737", resourceCulture);
            }
        }
        
        public static string K_4738 {
            get {
                return ResourceManager.GetString("K_4738", resourceCulture);
            }
        }
        
        public static string K_4739 {
            get {
                return ResourceManager.GetString("K_4739", resourceCulture);
            }
        }
        
        public static string K_474 {
            get {
                return ResourceManager.GetString("K_474", resourceCulture);
            }
        }
        
        public static string K_4740 {
            get {
                return ResourceManager.GetString("K_4740", resourceCulture);
            }
        }
        
        public static string K_4741 {
            get {
                return ResourceManager.GetString("K_4741", resourceCulture);
            }
        }
        
        public static string K_4742 {
            get {
                return ResourceManager.GetString("K_4742", resourceCulture);
            }
        }
        
        public static string K_4743 {
            get {
                return ResourceManager.GetString("K_4743", resourceCulture);
            }
        }
        
        public static string K_4744 {
            get {
                return ResourceManager.GetString("K_4744", resourceCulture);
            }
        }
        
        public static string K_4745 {
            get {
                return ResourceManager.GetString("K_4745", resourceCulture);
            }
        }
        
        public static string K_4746 {
            get {
                return ResourceManager.GetString("K_4746", resourceCulture);
            }
        }
        
        public static string K_4747 {
            get {
                return ResourceManager.GetString("K_4747", resourceCulture);
            }
        }
        
        public static string K_4748 {
            get {
                return ResourceManager.GetString("K_4748", resourceCulture);
            }
        }
        
        public static string K_4749 {
            get {
                return ResourceManager.GetString("K_4749", resourceCulture);
            }
        }
        
        public static string K_475 {
            get {
                return ResourceManager.GetString("K_475", resourceCulture);
            }
        }
        
        public static string K_4750 {
            get {
                return ResourceManager.GetString("K_4750", resourceCulture);
            }
        }
        
        public static string K_4751 {
            get {
                return ResourceManager.GetString("K_4751", resourceCulture);
            }
        }
        
        public static string K_4752 {
            get {
                return ResourceManager.GetString("K_4752", resourceCulture);
            }
        }
        
        public static string K_4753 {
            get {
                return ResourceManager.GetString("K_4753", resourceCulture);
            }
        }
        
        public static string K_4754 {
            get {
                return ResourceManager.GetString("K_4754", resourceCulture);
            }
        }
        
        public static string K_4755 {
            get {
                return ResourceManager.GetString("K_4755", resourceCulture);
            }
        }
        
        public static string K_4756 {
            get {
                return ResourceManager.GetString("K_4756", resourceCulture);
            }
        }
        
        public static string K_4757 {
            get {
                return ResourceManager.GetString("K_4757", resourceCulture);
            }
        }
        
        public static string K_4758 {
            get {
                return ResourceManager.GetString("K_4758", resourceCulture);
            }
        }
        
        public static string K_4759 {
            get {
                return ResourceManager.GetString("K_4759", resourceCulture);
            }
        }
        
        public static string K_476 {
            get {
                return ResourceManager.GetString("K_476", resourceCulture);
            }
        }
        
        public static string K_4760 {
            get {
                return ResourceManager.GetString("K_4760", resourceCulture);
            }
        }
        
        public static string K_4761 {
            get {
                return ResourceManager.GetString("K_4761", resourceCulture);
            }
        }
        
        public static string K_4762 {
            get {
                return ResourceManager.GetString("K_4762", resourceCulture);
            }
        }
        
        public static string K_4763 {
            get {
                return ResourceManager.GetString("K_4763", resourceCulture);
            }
        }
        
        public static string K_4764 {
            get {
                return ResourceManager.GetString("K_4764", resourceCulture);
            }
        }
        
        public static string K_4765 {
            get {
                return ResourceManager.GetString("K_4765", resourceCulture);
            }
        }
        
        public static string K_4766 {
            get {
                return ResourceManager.GetString("K_4766", resourceCulture);
            }
        }
        
        public static string K_4767 {
            get {
                return ResourceManager.GetString("K_4767", resourceCulture);
            }
        }
        
        public static string K_4768 {
            get {
                return ResourceManager.GetString("K_4768", resourceCulture);
            }
        }
        
        public static string K_4769 {
            get {
                return ResourceManager.GetString("K_4769", resourceCulture);
            }
        }
        
        public static string K_477 {
            get {
                return ResourceManager.GetString("K_477", resourceCulture);
            }
        }
        
        public static string K_4770 {
            get {
                return ResourceManager.GetString("K_4770", resourceCulture);
            }
        }
        
        public static string K_4771 {
            get {
                return ResourceManager.GetString("K_4771", resourceCulture);
            }
        }
        
        public static string K_4772 {
            get {
                return ResourceManager.GetString("K_4772", resourceCulture);
            }
        }
        
        public static string K_4773 {
            get {
                return ResourceManager.GetString("K_4773", resourceCulture);
            }
        }
        
        public static string K_4774 {
            get {
                return ResourceManager.GetString("K_4774", resourceCulture);
            }
        }
        
        public static string K_4775 {
            get {
                return ResourceManager.GetString("K_4775", resourceCulture);
            }
        }
        
        public static string K_4776 {
            get {
                return ResourceManager.GetString("K_4776", resourceCulture);
            }
        }
        
        public static string K_4777 {
            get {
                return ResourceManager.GetString("K_4777", resourceCulture);
            }
        }
        
        public static string K_4778 {
            get {
                return ResourceManager.GetString("K_4778", resourceCulture);
            }
        }
        
        public static string K_4779 {
            get {
                return ResourceManager.GetString("K_4779", resourceCulture);
            }
        }
        
        public static string K_478 {
            get {
                return ResourceManager.GetString("K_478", resourceCulture);
            }
        }
        
        public static string K_4780 {
            get {
                return ResourceManager.GetString("K_4780", resourceCulture);
            }
        }
        
        public static string K_4781 {
            get {
                return ResourceManager.GetString("K_4781", resourceCulture);
            }
        }
        
        public static string K_4782 {
            get {
                return ResourceManager.GetString("K_4782", resourceCulture);
            }
        }
        
        public static string K_4783 {
            get {
                return ResourceManager.GetString("K_4783", resourceCulture);
            }
        }
        
        public static string K_4784 {
            get {
                return ResourceManager.GetString("K_4784", resourceCulture);
            }
        }
        
        public static string K_4785 {
            get {
                return ResourceManager.GetString("K_4785", resourceCulture);
            }
        }
        
        public static string K_4786 {
            get {
                return ResourceManager.GetString("K_4786", resourceCulture);
            }
        }
    }
}
