namespace App.Commands
{
    /// <summary>
    /// Each field's value equals the number in its name, and the declaration order does not follow
    /// those numbers. The fields are static readonly rather than const, so other assemblies read
    /// them at run time instead of compiling the values in. They also cannot be used as case labels
    /// in a switch.
    /// </summary>
    public static class CommandCodes
    {
        public static readonly int Code01 = 1;
        public static readonly int Code02 = 2;
        public static readonly int Code03 = 3;
        public static readonly int Code04 = 4;
        public static readonly int Code05 = 5;
        public static readonly int Code06 = 6;
        public static readonly int Code07 = 7;
        public static readonly int Code08 = 8;
        public static readonly int Code09 = 9;
        public static readonly int Code10 = 10;
        public static readonly int Code11 = 11;
        public static readonly int Code13 = 13;
        public static readonly int Code14 = 14;
        public static readonly int Code15 = 15;
        public static readonly int Code16 = 16;
        public static readonly int Code17 = 17;
        public static readonly int Code18 = 18;
        public static readonly int Code19 = 19;
        public static readonly int Code20 = 20;
        public static readonly int Code22 = 22;
        public static readonly int Code25 = 25;
        public static readonly int Code26 = 26;
        public static readonly int Code27 = 27;
        public static readonly int Code28 = 28;
        public static readonly int Code29 = 29;
        public static readonly int Code337 = 337;
        public static readonly int Code338 = 338;
        public static readonly int Code339 = 339;
        public static readonly int Code340 = 340;
        public static readonly int Code341 = 341;
        public static readonly int Code342 = 342;
        public static readonly int Code343 = 343;
        public static readonly int Code344 = 344;
        public static readonly int Code345 = 345;
        public static readonly int Code346 = 346;
        public static readonly int Code347 = 347;
        public static readonly int Code348 = 348;
        public static readonly int Code30 = 30;
        public static readonly int Code31 = 31;
        public static readonly int Code32 = 32;
        public static readonly int Code33 = 33;
        public static readonly int Code34 = 34;
        public static readonly int Code35 = 35;
        public static readonly int Code36 = 36;
        public static readonly int Code37 = 37;
        public static readonly int Code349 = 349;
        public static readonly int Code350 = 350;
        public static readonly int Code351 = 351;
    }
}
