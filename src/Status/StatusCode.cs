namespace Status
{
   /// <summary>
   /// The values are not contiguous. They run from 0 to 32, then 99 on its own, then 1000 to 1035.
   /// Code that casts an int to this type must not assume every number in a range is defined, and
   /// Enum.IsDefined is the way to check.
   /// </summary>
   public enum StatusCode
   {
      /// <summary>
      /// Zero is the default value for this enum, so any field or variable of this type that is
      /// never set reads as Code0.
      /// </summary>
      Code0 = 0,
      Code1 = 1,
      Code2 = 2,
      Code3 = 3,
      Code4 = 4,
      Code5 = 5,
      Code6 = 6,
      Code7 = 7,
      Code8 = 8,
      Code9 = 9,
      Code10 = 10,
      Code11 = 11,
      Code12 = 12,
      Code13 = 13,
      Code14 = 14,
      Code15 = 15,
      Code16 = 16,
      Code17 = 17,
      Code18 = 18,
      Code19 = 19,
      Code20 = 20,
      Code21 = 21,
      Code22 = 22,
      Code23 = 23,
      Code24 = 24,
      Code25 = 25,
      Code26 = 26,
      Code27 = 27,
      Code28 = 28,
      Code29 = 29,
      Code30 = 30,
      Code31 = 31,
      Code32 = 32,
      /// <summary>
      /// 99 stands alone between the two blocks. Values from 33 to 98 are not defined.
      /// </summary>
      Code99 = 99,
      /// <summary>
      /// The names 012's converter gives two kinds (its ObjectKind): a profile of a kind it does not
      /// know (CodeLookup gives 0 for an unknown code), named by its own file, and a part (99).
      /// </summary>
      Other = Code0,
      Part = Code99,
      /// <summary>
      /// The kind 012's converter names the template of a profile drawing by (not a catalogue
      /// code, so a value of its own).
      /// </summary>
      Pb = 100,
      /// <summary>
      /// A second block starts here at 1000 and runs without gaps to 1035.
      /// </summary>
      Code1000 = 1000,
      Code1001 = 1001,
      Code1002 = 1002,
      Code1003 = 1003,
      Code1004 = 1004,
      Code1005 = 1005,
      Code1006 = 1006,
      Code1007 = 1007,
      Code1008 = 1008,
      Code1009 = 1009,
      Code1010 = 1010,
      Code1011 = 1011,
      Code1012 = 1012,
      Code1013 = 1013,
      Code1014 = 1014,
      Code1015 = 1015,
      Code1016 = 1016,
      Code1017 = 1017,
      Code1018 = 1018,
      Code1019 = 1019,
      Code1020 = 1020,
      Code1021 = 1021,
      Code1022 = 1022,
      Code1023 = 1023,
      Code1024 = 1024,
      Code1025 = 1025,
      Code1026 = 1026,
      Code1027 = 1027,
      Code1028 = 1028,
      Code1029 = 1029,
      Code1030 = 1030,
      Code1031 = 1031,
      Code1032 = 1032,
      Code1033 = 1033,
      Code1034 = 1034,
      Code1035 = 1035,
      /// <summary>
      /// The profile catalogue's name (023) of the user's own profiles, made from a drawing file: the code
      /// that stands alone outside both blocks.
      /// </summary>
      FromFile = Code99,
      /// <summary>
      /// The tm3da import's name (060) of the profiles it builds from an archive: the user's own profiles (the catalogue
      /// keeps only these in the user's file), the type of the profiles it places by file.
      /// </summary>
      Undefined = Code99,
      /// <summary>
      /// The tm3da import's name (060) of the code a profile's path parses to when it names no type (ParseSectionType's
      /// "not found"); such profiles are added or replaced like untyped ones.
      /// </summary>
      FastenerProfile = Code0
   }
}
