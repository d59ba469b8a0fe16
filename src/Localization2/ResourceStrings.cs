/*
 * Gives every numeric id from 4173 to 4479 its own parameterless static accessor. Each accessor
 * indexes CachedStrings with its id and returns that entry when it is not null. For a null entry
 * it returns whatever DecodeAndCache gives for the id and two further integers. In the order
 * shown, each call's second argument equals the previous call's second argument plus its third.
 * The pairs therefore chain from 81894 up to 87099 with no gap and no overlap.
 */
namespace Localization2 {
	internal partial class ResourceStrings {
		/// <summary>
		/// The id 4173 appears three times: in the name, in the index and as the first argument.
		/// All three must change together, or the accessor reads one slot while passing another id.
		/// </summary>
		public static string LookupString4173() {
			// 81894 plus 19 is 81913, which is the second argument of LookupString4174; every
			// later pair stays chained the same way.
			return CachedStrings[4173] ?? DecodeAndCache(4173, 81894, 19);
		}
		public static string LookupString4174() {
			// Repeating the third argument 19 is allowed; it only moves the next second argument
			// on to 81913+19=81932.
			return CachedStrings[4174] ?? DecodeAndCache(4174, 81913, 19);
		}
		/// <summary>
		/// The CachedStrings indexer must accept 4175 and every id up to 4479, because the read
		/// runs before DecodeAndCache can be reached.
		/// </summary>
		public static string LookupString4175() {
			return CachedStrings[4175] ?? DecodeAndCache(4175, 81932, 8);
		}
		public static string LookupString4176() {
			// A non-null entry short-circuits ??, so DecodeAndCache runs only while slot 4176 is
			// null; 81940+6=81946 feeds LookupString4177.
			return CachedStrings[4176] ?? DecodeAndCache(4176, 81940, 6);
		}
		public static string LookupString4177() {
			// 13 takes 81946 to 81959. Like every accessor, this one has no parameters, so its id
			// cannot vary between calls.
			return CachedStrings[4177] ?? DecodeAndCache(4177, 81946, 13);
		}
		public static string LookupString4178() {
			// 81959 plus 15 yields 81974. Editing either number means shifting every later second
			// argument to keep the sum rule.
			return CachedStrings[4178] ?? DecodeAndCache(4178, 81959, 15);
		}
		public static string LookupString4179() {
			return CachedStrings[4179] ?? DecodeAndCache(4179, 81974, 11);
		}
		public static string LookupString4180() {
			// LookupString4179 and this accessor both pass 11, so the chain steps from 81974 to
			// 81985 and then to 81996.
			return CachedStrings[4180] ?? DecodeAndCache(4180, 81985, 11);
		}
		public static string LookupString4181() {
			return CachedStrings[4181] ?? DecodeAndCache(4181, 81996, 13);
		}
		public static string LookupString4182() {
			// Neighbouring third arguments need not be related: 10 here and 8 next, with
			// 82009+10=82019 carried forward.
			return CachedStrings[4182] ?? DecodeAndCache(4182, 82009, 10);
		}
		public static string LookupString4183() {
			return CachedStrings[4183] ?? DecodeAndCache(4183, 82019, 8);
		}
		public static string LookupString4184() {
			// If DecodeAndCache returns null, ?? adds no further fallback, so the caller receives
			// null as is.
			return CachedStrings[4184] ?? DecodeAndCache(4184, 82027, 8);
		}
		public static string LookupString4185() {
			// 12 takes 82035 to 82047, the second argument LookupString4186 must keep for the sum
			// rule to hold.
			return CachedStrings[4185] ?? DecodeAndCache(4185, 82035, 12);
		}
		public static string LookupString4186() {
			// 9 here and then 15 move the chain from 82047 through 82056 to 82071.
			return CachedStrings[4186] ?? DecodeAndCache(4186, 82047, 9);
		}
		public static string LookupString4187() {
			return CachedStrings[4187] ?? DecodeAndCache(4187, 82056, 15);
		}
		public static string LookupString4188() {
			// 20 moves the next second argument from 82071 to 82091.
			return CachedStrings[4188] ?? DecodeAndCache(4188, 82071, 20);
		}
		public static string LookupString4189() {
			return CachedStrings[4189] ?? DecodeAndCache(4189, 82091, 14);
		}
		public static string LookupString4190() {
			// 82105+22=82127 becomes the second argument of LookupString4191.
			return CachedStrings[4190] ?? DecodeAndCache(4190, 82105, 22);
		}
		public static string LookupString4191() {
			return CachedStrings[4191] ?? DecodeAndCache(4191, 82127, 14);
		}
		public static string LookupString4192() {
			// With a third argument of 4, the next accessor receives 82145.
			return CachedStrings[4192] ?? DecodeAndCache(4192, 82141, 4);
		}
		public static string LookupString4193() {
			return CachedStrings[4193] ?? DecodeAndCache(4193, 82145, 6);
		}
		public static string LookupString4194() {
			// From 4194 to 4196 each call passes 2, so their second arguments step by two: 82151,
			// 82153 and 82155, then 82157 for 4197.
			return CachedStrings[4194] ?? DecodeAndCache(4194, 82151, 2);
		}
		public static string LookupString4195() {
			return CachedStrings[4195] ?? DecodeAndCache(4195, 82153, 2);
		}
		public static string LookupString4196() {
			return CachedStrings[4196] ?? DecodeAndCache(4196, 82155, 2);
		}
		public static string LookupString4197() {
			// 21 moves 82157 to 82178, right after three calls that passed 2 each.
			return CachedStrings[4197] ?? DecodeAndCache(4197, 82157, 21);
		}
		public static string LookupString4198() {
			// 82178 plus 31 gives 82209, which LookupString4199 takes as its second argument.
			return CachedStrings[4198] ?? DecodeAndCache(4198, 82178, 31);
		}
		public static string LookupString4199() {
			// 29 takes 82209 to 82238, just below the 31 of the accessor before it.
			return CachedStrings[4199] ?? DecodeAndCache(4199, 82209, 29);
		}
		public static string LookupString4200() {
			// 21 moves 82238 to 82259. LookupString4197 uses the same third argument but at a
			// different second argument, 82157.
			return CachedStrings[4200] ?? DecodeAndCache(4200, 82238, 21);
		}
		public static string LookupString4201() {
			// 25 moves 82259 to 82284, and 7 then gives 82291 for LookupString4203.
			return CachedStrings[4201] ?? DecodeAndCache(4201, 82259, 25);
		}
		public static string LookupString4202() {
			return CachedStrings[4202] ?? DecodeAndCache(4202, 82284, 7);
		}
		public static string LookupString4203() {
			return CachedStrings[4203] ?? DecodeAndCache(4203, 82291, 14);
		}
		public static string LookupString4204() {
			// 82305+16=82321. Every third argument is at least 1, so the second arguments strictly
			// increase, and ordering by id also orders them by second argument.
			return CachedStrings[4204] ?? DecodeAndCache(4204, 82305, 16);
		}
		public static string LookupString4205() {
			// 4205 and 4206 pass 11 each, giving 82321 and 82332, then 82343 for the next call.
			return CachedStrings[4205] ?? DecodeAndCache(4205, 82321, 11);
		}
		public static string LookupString4206() {
			return CachedStrings[4206] ?? DecodeAndCache(4206, 82332, 11);
		}
		public static string LookupString4207() {
			// 26 takes the chain from 82343 to 82369.
			return CachedStrings[4207] ?? DecodeAndCache(4207, 82343, 26);
		}
		public static string LookupString4208() {
			// 21 here and then 9 lead from 82369 through 82390 to 82399.
			return CachedStrings[4208] ?? DecodeAndCache(4208, 82369, 21);
		}
		public static string LookupString4209() {
			return CachedStrings[4209] ?? DecodeAndCache(4209, 82390, 9);
		}
		public static string LookupString4210() {
			// 15 and then 18 carry 82399 through 82414 to 82432.
			return CachedStrings[4210] ?? DecodeAndCache(4210, 82399, 15);
		}
		public static string LookupString4211() {
			return CachedStrings[4211] ?? DecodeAndCache(4211, 82414, 18);
		}
		public static string LookupString4212() {
			// 82432 plus 23 lands on 82455, the second argument of LookupString4213.
			return CachedStrings[4212] ?? DecodeAndCache(4212, 82432, 23);
		}
		public static string LookupString4213() {
			// 10, 19 and 8 in turn take 82455 through 82465 and 82484 to 82492.
			return CachedStrings[4213] ?? DecodeAndCache(4213, 82455, 10);
		}
		public static string LookupString4214() {
			return CachedStrings[4214] ?? DecodeAndCache(4214, 82465, 19);
		}
		public static string LookupString4215() {
			return CachedStrings[4215] ?? DecodeAndCache(4215, 82484, 8);
		}
		public static string LookupString4216() {
			// 4216, 4217 and 4219 pass 2 while 4218 passes 4, giving second arguments 82492,
			// 82494, 82496 and 82500, then 82502 for 4220.
			return CachedStrings[4216] ?? DecodeAndCache(4216, 82492, 2);
		}
		public static string LookupString4217() {
			return CachedStrings[4217] ?? DecodeAndCache(4217, 82494, 2);
		}
		public static string LookupString4218() {
			return CachedStrings[4218] ?? DecodeAndCache(4218, 82496, 4);
		}
		public static string LookupString4219() {
			return CachedStrings[4219] ?? DecodeAndCache(4219, 82500, 2);
		}
		public static string LookupString4220() {
			// 16 and then 20 move the chain from 82502 through 82518 to 82538.
			return CachedStrings[4220] ?? DecodeAndCache(4220, 82502, 16);
		}
		public static string LookupString4221() {
			return CachedStrings[4221] ?? DecodeAndCache(4221, 82518, 20);
		}
		public static string LookupString4222() {
			// 82538+23=82561 continues into LookupString4223.
			return CachedStrings[4222] ?? DecodeAndCache(4222, 82538, 23);
		}
		public static string LookupString4223() {
			// Third arguments 14, 13, 25 and 21 give 82561, 82575, 82588 and 82613, then 82634.
			return CachedStrings[4223] ?? DecodeAndCache(4223, 82561, 14);
		}
		public static string LookupString4224() {
			return CachedStrings[4224] ?? DecodeAndCache(4224, 82575, 13);
		}
		public static string LookupString4225() {
			return CachedStrings[4225] ?? DecodeAndCache(4225, 82588, 25);
		}
		public static string LookupString4226() {
			return CachedStrings[4226] ?? DecodeAndCache(4226, 82613, 21);
		}
		public static string LookupString4227() {
			// 27 and then 29 in a row move the chain from 82634 through 82661 to 82690.
			return CachedStrings[4227] ?? DecodeAndCache(4227, 82634, 27);
		}
		public static string LookupString4228() {
			return CachedStrings[4228] ?? DecodeAndCache(4228, 82661, 29);
		}
		public static string LookupString4229() {
			// The smallest third argument in the file is 1, so 82690 advances only to 82691.
			return CachedStrings[4229] ?? DecodeAndCache(4229, 82690, 1);
		}
		public static string LookupString4230() {
			// After the single 1, third arguments 2, 7 and 10 give 82691, 82693 and 82700, then
			// 82710.
			return CachedStrings[4230] ?? DecodeAndCache(4230, 82691, 2);
		}
		public static string LookupString4231() {
			return CachedStrings[4231] ?? DecodeAndCache(4231, 82693, 7);
		}
		public static string LookupString4232() {
			return CachedStrings[4232] ?? DecodeAndCache(4232, 82700, 10);
		}
		public static string LookupString4233() {
			// 82710+2=82712 becomes the second argument of LookupString4234.
			return CachedStrings[4233] ?? DecodeAndCache(4233, 82710, 2);
		}
		public static string LookupString4234() {
			// 9 and then 7 step 82712 to 82721 and then to 82728.
			return CachedStrings[4234] ?? DecodeAndCache(4234, 82712, 9);
		}
		public static string LookupString4235() {
			return CachedStrings[4235] ?? DecodeAndCache(4235, 82721, 7);
		}
		public static string LookupString4236() {
			// 4236 and 4237 each pass 5, so 82728 becomes 82733 and then 82738.
			return CachedStrings[4236] ?? DecodeAndCache(4236, 82728, 5);
		}
		public static string LookupString4237() {
			return CachedStrings[4237] ?? DecodeAndCache(4237, 82733, 5);
		}
		public static string LookupString4238() {
			// For 4238 to 4242 the third arguments are 6, 5, 6, 6 and 7, giving 82738, 82744,
			// 82749, 82755 and 82761, then 82768.
			return CachedStrings[4238] ?? DecodeAndCache(4238, 82738, 6);
		}
		public static string LookupString4239() {
			return CachedStrings[4239] ?? DecodeAndCache(4239, 82744, 5);
		}
		public static string LookupString4240() {
			return CachedStrings[4240] ?? DecodeAndCache(4240, 82749, 6);
		}
		public static string LookupString4241() {
			return CachedStrings[4241] ?? DecodeAndCache(4241, 82755, 6);
		}
		public static string LookupString4242() {
			return CachedStrings[4242] ?? DecodeAndCache(4242, 82761, 7);
		}
		public static string LookupString4243() {
			// 42 takes 82768 to 82810, a larger step than any third argument from 4229 to 4242.
			return CachedStrings[4243] ?? DecodeAndCache(4243, 82768, 42);
		}
		public static string LookupString4244() {
			// 23 and then 24 move the chain from 82810 to 82833 and then to 82857.
			return CachedStrings[4244] ?? DecodeAndCache(4244, 82810, 23);
		}
		public static string LookupString4245() {
			// 4245 and 4246 both pass 24, so 82833 goes to 82857 and then to 82881.
			return CachedStrings[4245] ?? DecodeAndCache(4245, 82833, 24);
		}
		public static string LookupString4246() {
			return CachedStrings[4246] ?? DecodeAndCache(4246, 82857, 24);
		}
		public static string LookupString4247() {
			return CachedStrings[4247] ?? DecodeAndCache(4247, 82881, 25);
		}
		public static string LookupString4248() {
			// 60 carries 82906 to 82966, after which 34 brings LookupString4250 to 83000.
			return CachedStrings[4248] ?? DecodeAndCache(4248, 82906, 60);
		}
		public static string LookupString4249() {
			return CachedStrings[4249] ?? DecodeAndCache(4249, 82966, 34);
		}
		public static string LookupString4250() {
			// 83000+43=83043. The next two accessors pass 2 each, reaching 83047 for
			// LookupString4253.
			return CachedStrings[4250] ?? DecodeAndCache(4250, 83000, 43);
		}
		public static string LookupString4251() {
			return CachedStrings[4251] ?? DecodeAndCache(4251, 83043, 2);
		}
		public static string LookupString4252() {
			return CachedStrings[4252] ?? DecodeAndCache(4252, 83045, 2);
		}
		public static string LookupString4253() {
			// Third arguments 6, 11 and 6 for 4253 to 4255 give 83047, 83053 and 83064, then
			// 83070.
			return CachedStrings[4253] ?? DecodeAndCache(4253, 83047, 6);
		}
		public static string LookupString4254() {
			return CachedStrings[4254] ?? DecodeAndCache(4254, 83053, 11);
		}
		public static string LookupString4255() {
			return CachedStrings[4255] ?? DecodeAndCache(4255, 83064, 6);
		}
		public static string LookupString4256() {
			return CachedStrings[4256] ?? DecodeAndCache(4256, 83070, 7);
		}
		public static string LookupString4257() {
			// 9 moves 83077 to 83086. Changing this third argument would shift the second argument
			// of all 222 accessors after it.
			return CachedStrings[4257] ?? DecodeAndCache(4257, 83077, 9);
		}
		public static string LookupString4258() {
			// 4258 to 4261 pass 5, 7, 11 and 8, giving 83086, 83091, 83098 and 83109, then 83117.
			return CachedStrings[4258] ?? DecodeAndCache(4258, 83086, 5);
		}
		public static string LookupString4259() {
			return CachedStrings[4259] ?? DecodeAndCache(4259, 83091, 7);
		}
		public static string LookupString4260() {
			return CachedStrings[4260] ?? DecodeAndCache(4260, 83098, 11);
		}
		public static string LookupString4261() {
			return CachedStrings[4261] ?? DecodeAndCache(4261, 83109, 8);
		}
		public static string LookupString4262() {
			// 19 takes 83117 to 83136, and then 9, 11, 9, 7 and 4 reach 83176 for
			// LookupString4268.
			return CachedStrings[4262] ?? DecodeAndCache(4262, 83117, 19);
		}
		public static string LookupString4263() {
			return CachedStrings[4263] ?? DecodeAndCache(4263, 83136, 9);
		}
		public static string LookupString4264() {
			return CachedStrings[4264] ?? DecodeAndCache(4264, 83145, 11);
		}
		public static string LookupString4265() {
			return CachedStrings[4265] ?? DecodeAndCache(4265, 83156, 9);
		}
		public static string LookupString4266() {
			return CachedStrings[4266] ?? DecodeAndCache(4266, 83165, 7);
		}
		public static string LookupString4267() {
			return CachedStrings[4267] ?? DecodeAndCache(4267, 83172, 4);
		}
		public static string LookupString4268() {
			// 42 appears again, here from 83176 to 83218; a repeated third argument never repeats
			// a second argument.
			return CachedStrings[4268] ?? DecodeAndCache(4268, 83176, 42);
		}
		public static string LookupString4269() {
			// 9 moves 83218 to 83227, the second argument of LookupString4270.
			return CachedStrings[4269] ?? DecodeAndCache(4269, 83218, 9);
		}
		public static string LookupString4270() {
			// From 4270 to 4276 the third arguments stay at 6 or 7, so the second arguments climb
			// slowly from 83227 to 83265.
			return CachedStrings[4270] ?? DecodeAndCache(4270, 83227, 6);
		}
		public static string LookupString4271() {
			return CachedStrings[4271] ?? DecodeAndCache(4271, 83233, 7);
		}
		public static string LookupString4272() {
			return CachedStrings[4272] ?? DecodeAndCache(4272, 83240, 6);
		}
		public static string LookupString4273() {
			return CachedStrings[4273] ?? DecodeAndCache(4273, 83246, 6);
		}
		public static string LookupString4274() {
			return CachedStrings[4274] ?? DecodeAndCache(4274, 83252, 7);
		}
		public static string LookupString4275() {
			return CachedStrings[4275] ?? DecodeAndCache(4275, 83259, 6);
		}
		public static string LookupString4276() {
			return CachedStrings[4276] ?? DecodeAndCache(4276, 83265, 6);
		}
		public static string LookupString4277() {
			return CachedStrings[4277] ?? DecodeAndCache(4277, 83271, 13);
		}
		public static string LookupString4278() {
			// This 16 sits between two 13s, so the chain runs 83271, 83284 and 83300, then 83313.
			return CachedStrings[4278] ?? DecodeAndCache(4278, 83284, 16);
		}
		public static string LookupString4279() {
			return CachedStrings[4279] ?? DecodeAndCache(4279, 83300, 13);
		}
		public static string LookupString4280() {
			// Third arguments 2, 5, 4, 3 and 5 for 4280 to 4284 give 83313, 83315, 83320, 83324
			// and 83327, then 83332.
			return CachedStrings[4280] ?? DecodeAndCache(4280, 83313, 2);
		}
		public static string LookupString4281() {
			return CachedStrings[4281] ?? DecodeAndCache(4281, 83315, 5);
		}
		public static string LookupString4282() {
			return CachedStrings[4282] ?? DecodeAndCache(4282, 83320, 4);
		}
		public static string LookupString4283() {
			return CachedStrings[4283] ?? DecodeAndCache(4283, 83324, 3);
		}
		public static string LookupString4284() {
			return CachedStrings[4284] ?? DecodeAndCache(4284, 83327, 5);
		}
		public static string LookupString4285() {
			// From 4285 to 4290 the third arguments alternate 2 and 5, so the second arguments go
			// 83332, 83334, 83339, 83341, 83346 and 83348.
			return CachedStrings[4285] ?? DecodeAndCache(4285, 83332, 2);
		}
		public static string LookupString4286() {
			return CachedStrings[4286] ?? DecodeAndCache(4286, 83334, 5);
		}
		public static string LookupString4287() {
			return CachedStrings[4287] ?? DecodeAndCache(4287, 83339, 2);
		}
		public static string LookupString4288() {
			return CachedStrings[4288] ?? DecodeAndCache(4288, 83341, 5);
		}
		public static string LookupString4289() {
			return CachedStrings[4289] ?? DecodeAndCache(4289, 83346, 2);
		}
		public static string LookupString4290() {
			return CachedStrings[4290] ?? DecodeAndCache(4290, 83348, 5);
		}
		public static string LookupString4291() {
			// 9 from 83353 gives 83362 for LookupString4292.
			return CachedStrings[4291] ?? DecodeAndCache(4291, 83353, 9);
		}
		public static string LookupString4292() {
			// Third arguments 5, 7, 6 and 2 give 83362, 83367, 83374 and 83380, then 83382 for
			// 4296.
			return CachedStrings[4292] ?? DecodeAndCache(4292, 83362, 5);
		}
		public static string LookupString4293() {
			return CachedStrings[4293] ?? DecodeAndCache(4293, 83367, 7);
		}
		public static string LookupString4294() {
			return CachedStrings[4294] ?? DecodeAndCache(4294, 83374, 6);
		}
		public static string LookupString4295() {
			return CachedStrings[4295] ?? DecodeAndCache(4295, 83380, 2);
		}
		public static string LookupString4296() {
			// 4296 to 4300 all pass 5, so each second argument is 83382 plus 5 times its distance
			// from 4296; 4300 gets 83402.
			return CachedStrings[4296] ?? DecodeAndCache(4296, 83382, 5);
		}
		public static string LookupString4297() {
			return CachedStrings[4297] ?? DecodeAndCache(4297, 83387, 5);
		}
		public static string LookupString4298() {
			return CachedStrings[4298] ?? DecodeAndCache(4298, 83392, 5);
		}
		public static string LookupString4299() {
			return CachedStrings[4299] ?? DecodeAndCache(4299, 83397, 5);
		}
		public static string LookupString4300() {
			return CachedStrings[4300] ?? DecodeAndCache(4300, 83402, 5);
		}
		public static string LookupString4301() {
			// 12 moves 83407 to 83419, and 4302 and 4303 then pass 10 each, reaching 83439.
			return CachedStrings[4301] ?? DecodeAndCache(4301, 83407, 12);
		}
		public static string LookupString4302() {
			return CachedStrings[4302] ?? DecodeAndCache(4302, 83419, 10);
		}
		public static string LookupString4303() {
			return CachedStrings[4303] ?? DecodeAndCache(4303, 83429, 10);
		}
		public static string LookupString4304() {
			// 7 and then 4 step 83439 to 83446 and then to 83450.
			return CachedStrings[4304] ?? DecodeAndCache(4304, 83439, 7);
		}
		public static string LookupString4305() {
			return CachedStrings[4305] ?? DecodeAndCache(4305, 83446, 4);
		}
		public static string LookupString4306() {
			// 4306 and 4307 pass 11 each, giving 83450 and 83461, then 83472.
			return CachedStrings[4306] ?? DecodeAndCache(4306, 83450, 11);
		}
		public static string LookupString4307() {
			return CachedStrings[4307] ?? DecodeAndCache(4307, 83461, 11);
		}
		public static string LookupString4308() {
			// 9 moves 83472 to 83481, the second argument of LookupString4309.
			return CachedStrings[4308] ?? DecodeAndCache(4308, 83472, 9);
		}
		public static string LookupString4309() {
			// Two 12s in a row give 83481 and 83493, then 18 for LookupString4311 at 83505.
			return CachedStrings[4309] ?? DecodeAndCache(4309, 83481, 12);
		}
		public static string LookupString4310() {
			return CachedStrings[4310] ?? DecodeAndCache(4310, 83493, 12);
		}
		public static string LookupString4311() {
			// Third arguments 18, 9, 9 and 17 give 83505, 83523, 83532 and 83541, then 83558.
			return CachedStrings[4311] ?? DecodeAndCache(4311, 83505, 18);
		}
		public static string LookupString4312() {
			return CachedStrings[4312] ?? DecodeAndCache(4312, 83523, 9);
		}
		public static string LookupString4313() {
			return CachedStrings[4313] ?? DecodeAndCache(4313, 83532, 9);
		}
		public static string LookupString4314() {
			// 17 lifts 83541 to 83558, where LookupString4315 passes only 2.
			return CachedStrings[4314] ?? DecodeAndCache(4314, 83541, 17);
		}
		public static string LookupString4315() {
			return CachedStrings[4315] ?? DecodeAndCache(4315, 83558, 2);
		}
		public static string LookupString4316() {
			// Third arguments 5, 10 and 8 give 83560, 83565 and 83575, then 83583.
			return CachedStrings[4316] ?? DecodeAndCache(4316, 83560, 5);
		}
		public static string LookupString4317() {
			return CachedStrings[4317] ?? DecodeAndCache(4317, 83565, 10);
		}
		public static string LookupString4318() {
			return CachedStrings[4318] ?? DecodeAndCache(4318, 83575, 8);
		}
		public static string LookupString4319() {
			// 4319 and 4320 both pass 14, giving 83583 and 83597, then 83611.
			return CachedStrings[4319] ?? DecodeAndCache(4319, 83583, 14);
		}
		public static string LookupString4320() {
			return CachedStrings[4320] ?? DecodeAndCache(4320, 83597, 14);
		}
		public static string LookupString4321() {
			// Third arguments 15, 18, 15 and 8 give 83611, 83626, 83644 and 83659, then 83667.
			return CachedStrings[4321] ?? DecodeAndCache(4321, 83611, 15);
		}
		public static string LookupString4322() {
			return CachedStrings[4322] ?? DecodeAndCache(4322, 83626, 18);
		}
		public static string LookupString4323() {
			return CachedStrings[4323] ?? DecodeAndCache(4323, 83644, 15);
		}
		public static string LookupString4324() {
			return CachedStrings[4324] ?? DecodeAndCache(4324, 83659, 8);
		}
		public static string LookupString4325() {
			// 23 takes 83667 to 83690.
			return CachedStrings[4325] ?? DecodeAndCache(4325, 83667, 23);
		}
		public static string LookupString4326() {
			// 4326 through 4328 pass 13 each, so their second arguments are 83690, 83703 and
			// 83716, and 4329 receives 83729.
			return CachedStrings[4326] ?? DecodeAndCache(4326, 83690, 13);
		}
		public static string LookupString4327() {
			return CachedStrings[4327] ?? DecodeAndCache(4327, 83703, 13);
		}
		public static string LookupString4328() {
			return CachedStrings[4328] ?? DecodeAndCache(4328, 83716, 13);
		}
		public static string LookupString4329() {
			// Third arguments 8, 6, 11 and 11 give 83729, 83737, 83743 and 83754, then 83765.
			return CachedStrings[4329] ?? DecodeAndCache(4329, 83729, 8);
		}
		public static string LookupString4330() {
			return CachedStrings[4330] ?? DecodeAndCache(4330, 83737, 6);
		}
		public static string LookupString4331() {
			return CachedStrings[4331] ?? DecodeAndCache(4331, 83743, 11);
		}
		public static string LookupString4332() {
			return CachedStrings[4332] ?? DecodeAndCache(4332, 83754, 11);
		}
		public static string LookupString4333() {
			// Three 15s, from 4333 to 4335, carry 83765 through 83780 and 83795 to 83810.
			return CachedStrings[4333] ?? DecodeAndCache(4333, 83765, 15);
		}
		public static string LookupString4334() {
			return CachedStrings[4334] ?? DecodeAndCache(4334, 83780, 15);
		}
		public static string LookupString4335() {
			return CachedStrings[4335] ?? DecodeAndCache(4335, 83795, 15);
		}
		public static string LookupString4336() {
			// Four 14s, from 4336 to 4339, step through 83810, 83824, 83838 and 83852 and end at
			// 83866.
			return CachedStrings[4336] ?? DecodeAndCache(4336, 83810, 14);
		}
		public static string LookupString4337() {
			return CachedStrings[4337] ?? DecodeAndCache(4337, 83824, 14);
		}
		public static string LookupString4338() {
			return CachedStrings[4338] ?? DecodeAndCache(4338, 83838, 14);
		}
		public static string LookupString4339() {
			return CachedStrings[4339] ?? DecodeAndCache(4339, 83852, 14);
		}
		public static string LookupString4340() {
			// Three 18s and then two 16s give 83866, 83884, 83902, 83920 and 83936, reaching 83952
			// for 4345.
			return CachedStrings[4340] ?? DecodeAndCache(4340, 83866, 18);
		}
		public static string LookupString4341() {
			return CachedStrings[4341] ?? DecodeAndCache(4341, 83884, 18);
		}
		public static string LookupString4342() {
			return CachedStrings[4342] ?? DecodeAndCache(4342, 83902, 18);
		}
		public static string LookupString4343() {
			return CachedStrings[4343] ?? DecodeAndCache(4343, 83920, 16);
		}
		public static string LookupString4344() {
			return CachedStrings[4344] ?? DecodeAndCache(4344, 83936, 16);
		}
		public static string LookupString4345() {
			// Third arguments 22, 23, 13 and 22 give 83952, 83974, 83997 and 84010, then 84032.
			return CachedStrings[4345] ?? DecodeAndCache(4345, 83952, 22);
		}
		public static string LookupString4346() {
			return CachedStrings[4346] ?? DecodeAndCache(4346, 83974, 23);
		}
		public static string LookupString4347() {
			return CachedStrings[4347] ?? DecodeAndCache(4347, 83997, 13);
		}
		public static string LookupString4348() {
			return CachedStrings[4348] ?? DecodeAndCache(4348, 84010, 22);
		}
		public static string LookupString4349() {
			// 15 and then 26 move the chain from 84032 through 84047 to 84073.
			return CachedStrings[4349] ?? DecodeAndCache(4349, 84032, 15);
		}
		public static string LookupString4350() {
			// 26 takes 84047 to 84073, and 14, 24 and 19 follow to reach 84130.
			return CachedStrings[4350] ?? DecodeAndCache(4350, 84047, 26);
		}
		public static string LookupString4351() {
			return CachedStrings[4351] ?? DecodeAndCache(4351, 84073, 14);
		}
		public static string LookupString4352() {
			return CachedStrings[4352] ?? DecodeAndCache(4352, 84087, 24);
		}
		public static string LookupString4353() {
			return CachedStrings[4353] ?? DecodeAndCache(4353, 84111, 19);
		}
		public static string LookupString4354() {
			// 4 from 84130 gives 84134 for LookupString4355.
			return CachedStrings[4354] ?? DecodeAndCache(4354, 84130, 4);
		}
		public static string LookupString4355() {
			// Third arguments 16, 15, 7 and 11 give 84134, 84150, 84165 and 84172, then 84183.
			return CachedStrings[4355] ?? DecodeAndCache(4355, 84134, 16);
		}
		public static string LookupString4356() {
			return CachedStrings[4356] ?? DecodeAndCache(4356, 84150, 15);
		}
		public static string LookupString4357() {
			return CachedStrings[4357] ?? DecodeAndCache(4357, 84165, 7);
		}
		public static string LookupString4358() {
			return CachedStrings[4358] ?? DecodeAndCache(4358, 84172, 11);
		}
		public static string LookupString4359() {
			// 84183+2=84185 becomes the second argument of LookupString4360.
			return CachedStrings[4359] ?? DecodeAndCache(4359, 84183, 2);
		}
		public static string LookupString4360() {
			// Third arguments 8, 18, 17, 17 and 9 give 84185, 84193, 84211, 84228 and 84245, then
			// 84254.
			return CachedStrings[4360] ?? DecodeAndCache(4360, 84185, 8);
		}
		public static string LookupString4361() {
			return CachedStrings[4361] ?? DecodeAndCache(4361, 84193, 18);
		}
		public static string LookupString4362() {
			return CachedStrings[4362] ?? DecodeAndCache(4362, 84211, 17);
		}
		public static string LookupString4363() {
			return CachedStrings[4363] ?? DecodeAndCache(4363, 84228, 17);
		}
		public static string LookupString4364() {
			return CachedStrings[4364] ?? DecodeAndCache(4364, 84245, 9);
		}
		public static string LookupString4365() {
			// 29 takes 84254 to 84283, and the next 27 takes it to 84310.
			return CachedStrings[4365] ?? DecodeAndCache(4365, 84254, 29);
		}
		public static string LookupString4366() {
			return CachedStrings[4366] ?? DecodeAndCache(4366, 84283, 27);
		}
		public static string LookupString4367() {
			// 20 moves 84310 to 84330.
			return CachedStrings[4367] ?? DecodeAndCache(4367, 84310, 20);
		}
		public static string LookupString4368() {
			// 30 carries 84330 to 84360.
			return CachedStrings[4368] ?? DecodeAndCache(4368, 84330, 30);
		}
		public static string LookupString4369() {
			// Third arguments 12, 23, 17 and 26 give 84360, 84372, 84395 and 84412, then 84438.
			return CachedStrings[4369] ?? DecodeAndCache(4369, 84360, 12);
		}
		public static string LookupString4370() {
			return CachedStrings[4370] ?? DecodeAndCache(4370, 84372, 23);
		}
		public static string LookupString4371() {
			return CachedStrings[4371] ?? DecodeAndCache(4371, 84395, 17);
		}
		public static string LookupString4372() {
			return CachedStrings[4372] ?? DecodeAndCache(4372, 84412, 26);
		}
		public static string LookupString4373() {
			// A short third argument such as this 4 still advances the chain, here from 84438 to
			// 84442.
			return CachedStrings[4373] ?? DecodeAndCache(4373, 84438, 4);
		}
		public static string LookupString4374() {
			// From 4374 to 4380 the third arguments 13, 2, 17, 11, 20, 2 and 4 lead from 84442 to
			// 84511.
			return CachedStrings[4374] ?? DecodeAndCache(4374, 84442, 13);
		}
		public static string LookupString4375() {
			return CachedStrings[4375] ?? DecodeAndCache(4375, 84455, 2);
		}
		public static string LookupString4376() {
			return CachedStrings[4376] ?? DecodeAndCache(4376, 84457, 17);
		}
		public static string LookupString4377() {
			return CachedStrings[4377] ?? DecodeAndCache(4377, 84474, 11);
		}
		public static string LookupString4378() {
			return CachedStrings[4378] ?? DecodeAndCache(4378, 84485, 20);
		}
		public static string LookupString4379() {
			return CachedStrings[4379] ?? DecodeAndCache(4379, 84505, 2);
		}
		public static string LookupString4380() {
			return CachedStrings[4380] ?? DecodeAndCache(4380, 84507, 4);
		}
		public static string LookupString4381() {
			// 48 takes 84511 to 84559, the largest step since the 60 of LookupString4248.
			return CachedStrings[4381] ?? DecodeAndCache(4381, 84511, 48);
		}
		public static string LookupString4382() {
			return CachedStrings[4382] ?? DecodeAndCache(4382, 84559, 9);
		}
		public static string LookupString4383() {
			// 43 and then 34 move the chain from 84568 via 84611 to 84645.
			return CachedStrings[4383] ?? DecodeAndCache(4383, 84568, 43);
		}
		public static string LookupString4384() {
			return CachedStrings[4384] ?? DecodeAndCache(4384, 84611, 34);
		}
		public static string LookupString4385() {
			// From 4385 to 4397 the third arguments stay between 6 and 16, so thirteen accessors
			// advance only from 84645 to 84796.
			return CachedStrings[4385] ?? DecodeAndCache(4385, 84645, 12);
		}
		public static string LookupString4386() {
			return CachedStrings[4386] ?? DecodeAndCache(4386, 84657, 12);
		}
		public static string LookupString4387() {
			return CachedStrings[4387] ?? DecodeAndCache(4387, 84669, 13);
		}
		public static string LookupString4388() {
			return CachedStrings[4388] ?? DecodeAndCache(4388, 84682, 7);
		}
		public static string LookupString4389() {
			// 16 takes 84689 to 84705, the widest step in that stretch.
			return CachedStrings[4389] ?? DecodeAndCache(4389, 84689, 16);
		}
		public static string LookupString4390() {
			return CachedStrings[4390] ?? DecodeAndCache(4390, 84705, 12);
		}
		public static string LookupString4391() {
			return CachedStrings[4391] ?? DecodeAndCache(4391, 84717, 13);
		}
		public static string LookupString4392() {
			return CachedStrings[4392] ?? DecodeAndCache(4392, 84730, 11);
		}
		public static string LookupString4393() {
			return CachedStrings[4393] ?? DecodeAndCache(4393, 84741, 12);
		}
		public static string LookupString4394() {
			// 6 moves 84753 to 84759, the narrowest step between 4385 and 4397.
			return CachedStrings[4394] ?? DecodeAndCache(4394, 84753, 6);
		}
		public static string LookupString4395() {
			return CachedStrings[4395] ?? DecodeAndCache(4395, 84759, 14);
		}
		public static string LookupString4396() {
			return CachedStrings[4396] ?? DecodeAndCache(4396, 84773, 11);
		}
		public static string LookupString4397() {
			return CachedStrings[4397] ?? DecodeAndCache(4397, 84784, 12);
		}
		public static string LookupString4398() {
			// 66 carries 84796 to 84862.
			return CachedStrings[4398] ?? DecodeAndCache(4398, 84796, 66);
		}
		public static string LookupString4399() {
			// 10 moves 84862 to 84872, where the largest step begins.
			return CachedStrings[4399] ?? DecodeAndCache(4399, 84862, 10);
		}
		public static string LookupString4400() {
			// 137 is the largest third argument in the file, so the chain jumps from 84872 to
			// 85009.
			return CachedStrings[4400] ?? DecodeAndCache(4400, 84872, 137);
		}
		public static string LookupString4401() {
			// 41 from 85009 reaches 85050.
			return CachedStrings[4401] ?? DecodeAndCache(4401, 85009, 41);
		}
		public static string LookupString4402() {
			// 7 takes 85050 to 85057, the second argument of LookupString4403.
			return CachedStrings[4402] ?? DecodeAndCache(4402, 85050, 7);
		}
		public static string LookupString4403() {
			// 99 carries 85057 to 85156.
			return CachedStrings[4403] ?? DecodeAndCache(4403, 85057, 99);
		}
		public static string LookupString4404() {
			// 12 and then 10 step 85156 to 85168 and then to 85178.
			return CachedStrings[4404] ?? DecodeAndCache(4404, 85156, 12);
		}
		public static string LookupString4405() {
			return CachedStrings[4405] ?? DecodeAndCache(4405, 85168, 10);
		}
		public static string LookupString4406() {
			// 23 takes 85178 to 85201, the second argument at which the run of 36s begins.
			return CachedStrings[4406] ?? DecodeAndCache(4406, 85178, 23);
		}
		public static string LookupString4407() {
			// From 4407 to 4432 every accessor passes 36, so each second argument is 85201 plus 36
			// times its distance from 4407.
			return CachedStrings[4407] ?? DecodeAndCache(4407, 85201, 36);
		}
		public static string LookupString4408() {
			return CachedStrings[4408] ?? DecodeAndCache(4408, 85237, 36);
		}
		public static string LookupString4409() {
			return CachedStrings[4409] ?? DecodeAndCache(4409, 85273, 36);
		}
		public static string LookupString4410() {
			return CachedStrings[4410] ?? DecodeAndCache(4410, 85309, 36);
		}
		public static string LookupString4411() {
			return CachedStrings[4411] ?? DecodeAndCache(4411, 85345, 36);
		}
		public static string LookupString4412() {
			return CachedStrings[4412] ?? DecodeAndCache(4412, 85381, 36);
		}
		public static string LookupString4413() {
			return CachedStrings[4413] ?? DecodeAndCache(4413, 85417, 36);
		}
		public static string LookupString4414() {
			return CachedStrings[4414] ?? DecodeAndCache(4414, 85453, 36);
		}
		public static string LookupString4415() {
			// Here the distance from 4407 is 8, so 85201+36×8=85489.
			return CachedStrings[4415] ?? DecodeAndCache(4415, 85489, 36);
		}
		public static string LookupString4416() {
			return CachedStrings[4416] ?? DecodeAndCache(4416, 85525, 36);
		}
		public static string LookupString4417() {
			return CachedStrings[4417] ?? DecodeAndCache(4417, 85561, 36);
		}
		public static string LookupString4418() {
			return CachedStrings[4418] ?? DecodeAndCache(4418, 85597, 36);
		}
		public static string LookupString4419() {
			return CachedStrings[4419] ?? DecodeAndCache(4419, 85633, 36);
		}
		public static string LookupString4420() {
			return CachedStrings[4420] ?? DecodeAndCache(4420, 85669, 36);
		}
		public static string LookupString4421() {
			return CachedStrings[4421] ?? DecodeAndCache(4421, 85705, 36);
		}
		public static string LookupString4422() {
			return CachedStrings[4422] ?? DecodeAndCache(4422, 85741, 36);
		}
		public static string LookupString4423() {
			// Distance 16 from 4407 gives 85201+576=85777.
			return CachedStrings[4423] ?? DecodeAndCache(4423, 85777, 36);
		}
		public static string LookupString4424() {
			return CachedStrings[4424] ?? DecodeAndCache(4424, 85813, 36);
		}
		public static string LookupString4425() {
			return CachedStrings[4425] ?? DecodeAndCache(4425, 85849, 36);
		}
		public static string LookupString4426() {
			return CachedStrings[4426] ?? DecodeAndCache(4426, 85885, 36);
		}
		public static string LookupString4427() {
			return CachedStrings[4427] ?? DecodeAndCache(4427, 85921, 36);
		}
		public static string LookupString4428() {
			return CachedStrings[4428] ?? DecodeAndCache(4428, 85957, 36);
		}
		public static string LookupString4429() {
			return CachedStrings[4429] ?? DecodeAndCache(4429, 85993, 36);
		}
		public static string LookupString4430() {
			return CachedStrings[4430] ?? DecodeAndCache(4430, 86029, 36);
		}
		public static string LookupString4431() {
			return CachedStrings[4431] ?? DecodeAndCache(4431, 86065, 36);
		}
		public static string LookupString4432() {
			// The run of 36s ends here at distance 25: 85201+900=86101, and 86101+36=86137 goes to
			// LookupString4433.
			return CachedStrings[4432] ?? DecodeAndCache(4432, 86101, 36);
		}
		public static string LookupString4433() {
			// 26 ends the run of 36s, moving 86137 to 86163.
			return CachedStrings[4433] ?? DecodeAndCache(4433, 86137, 26);
		}
		public static string LookupString4434() {
			// 6, 6 and 17 in turn give 86163, 86169 and 86175, then 86192.
			return CachedStrings[4434] ?? DecodeAndCache(4434, 86163, 6);
		}
		public static string LookupString4435() {
			return CachedStrings[4435] ?? DecodeAndCache(4435, 86169, 6);
		}
		public static string LookupString4436() {
			return CachedStrings[4436] ?? DecodeAndCache(4436, 86175, 17);
		}
		public static string LookupString4437() {
			// A third argument of 3 advances 86192 only to 86195.
			return CachedStrings[4437] ?? DecodeAndCache(4437, 86192, 3);
		}
		public static string LookupString4438() {
			// Third arguments 11, 8, 8, 24, 5, 10 and 9 lead from 86195 to 86270.
			return CachedStrings[4438] ?? DecodeAndCache(4438, 86195, 11);
		}
		public static string LookupString4439() {
			return CachedStrings[4439] ?? DecodeAndCache(4439, 86206, 8);
		}
		public static string LookupString4440() {
			return CachedStrings[4440] ?? DecodeAndCache(4440, 86214, 8);
		}
		public static string LookupString4441() {
			return CachedStrings[4441] ?? DecodeAndCache(4441, 86222, 24);
		}
		public static string LookupString4442() {
			return CachedStrings[4442] ?? DecodeAndCache(4442, 86246, 5);
		}
		public static string LookupString4443() {
			return CachedStrings[4443] ?? DecodeAndCache(4443, 86251, 10);
		}
		public static string LookupString4444() {
			return CachedStrings[4444] ?? DecodeAndCache(4444, 86261, 9);
		}
		public static string LookupString4445() {
			// Another 3 moves the chain from 86270 to 86273.
			return CachedStrings[4445] ?? DecodeAndCache(4445, 86270, 3);
		}
		public static string LookupString4446() {
			// 13, 4 and 13 give 86273, 86286 and 86290, then 86303.
			return CachedStrings[4446] ?? DecodeAndCache(4446, 86273, 13);
		}
		public static string LookupString4447() {
			return CachedStrings[4447] ?? DecodeAndCache(4447, 86286, 4);
		}
		public static string LookupString4448() {
			return CachedStrings[4448] ?? DecodeAndCache(4448, 86290, 13);
		}
		public static string LookupString4449() {
			// 21, 22 and 21 in turn give 86303, 86324 and 86346, then 86367.
			return CachedStrings[4449] ?? DecodeAndCache(4449, 86303, 21);
		}
		public static string LookupString4450() {
			return CachedStrings[4450] ?? DecodeAndCache(4450, 86324, 22);
		}
		public static string LookupString4451() {
			return CachedStrings[4451] ?? DecodeAndCache(4451, 86346, 21);
		}
		public static string LookupString4452() {
			// From 4452 to 4459 the third arguments stay between 8 and 15, moving the chain from
			// 86367 to 86450.
			return CachedStrings[4452] ?? DecodeAndCache(4452, 86367, 15);
		}
		public static string LookupString4453() {
			return CachedStrings[4453] ?? DecodeAndCache(4453, 86382, 8);
		}
		public static string LookupString4454() {
			return CachedStrings[4454] ?? DecodeAndCache(4454, 86390, 8);
		}
		public static string LookupString4455() {
			return CachedStrings[4455] ?? DecodeAndCache(4455, 86398, 9);
		}
		public static string LookupString4456() {
			return CachedStrings[4456] ?? DecodeAndCache(4456, 86407, 14);
		}
		public static string LookupString4457() {
			return CachedStrings[4457] ?? DecodeAndCache(4457, 86421, 13);
		}
		public static string LookupString4458() {
			return CachedStrings[4458] ?? DecodeAndCache(4458, 86434, 8);
		}
		public static string LookupString4459() {
			return CachedStrings[4459] ?? DecodeAndCache(4459, 86442, 8);
		}
		public static string LookupString4460() {
			// 32 takes 86450 to 86482, followed by two 21s that reach 86524.
			return CachedStrings[4460] ?? DecodeAndCache(4460, 86450, 32);
		}
		public static string LookupString4461() {
			return CachedStrings[4461] ?? DecodeAndCache(4461, 86482, 21);
		}
		public static string LookupString4462() {
			return CachedStrings[4462] ?? DecodeAndCache(4462, 86503, 21);
		}
		public static string LookupString4463() {
			// Third arguments 16, 18, 23, 25 and 28 rise steadily from 86524 to 86634.
			return CachedStrings[4463] ?? DecodeAndCache(4463, 86524, 16);
		}
		public static string LookupString4464() {
			return CachedStrings[4464] ?? DecodeAndCache(4464, 86540, 18);
		}
		public static string LookupString4465() {
			return CachedStrings[4465] ?? DecodeAndCache(4465, 86558, 23);
		}
		public static string LookupString4466() {
			return CachedStrings[4466] ?? DecodeAndCache(4466, 86581, 25);
		}
		public static string LookupString4467() {
			return CachedStrings[4467] ?? DecodeAndCache(4467, 86606, 28);
		}
		public static string LookupString4468() {
			// A separate pair of 36s, then two 37s, give 86634, 86670, 86706 and 86743, reaching
			// 86780.
			return CachedStrings[4468] ?? DecodeAndCache(4468, 86634, 36);
		}
		public static string LookupString4469() {
			return CachedStrings[4469] ?? DecodeAndCache(4469, 86670, 36);
		}
		public static string LookupString4470() {
			return CachedStrings[4470] ?? DecodeAndCache(4470, 86706, 37);
		}
		public static string LookupString4471() {
			return CachedStrings[4471] ?? DecodeAndCache(4471, 86743, 37);
		}
		public static string LookupString4472() {
			// 21 moves 86780 to 86801.
			return CachedStrings[4472] ?? DecodeAndCache(4472, 86780, 21);
		}
		public static string LookupString4473() {
			// 81 carries 86801 to 86882.
			return CachedStrings[4473] ?? DecodeAndCache(4473, 86801, 81);
		}
		public static string LookupString4474() {
			// 26 moves 86882 to 86908, the second argument of LookupString4475.
			return CachedStrings[4474] ?? DecodeAndCache(4474, 86882, 26);
		}
		public static string LookupString4475() {
			// 126, second only to the 137 of LookupString4400, takes 86908 to 87034.
			return CachedStrings[4475] ?? DecodeAndCache(4475, 86908, 126);
		}
		public static string LookupString4476() {
			// 9 moves 87034 to 87043.
			return CachedStrings[4476] ?? DecodeAndCache(4476, 87034, 9);
		}
		public static string LookupString4477() {
			// 40 moves 87043 to 87083.
			return CachedStrings[4477] ?? DecodeAndCache(4477, 87043, 40);
		}
		public static string LookupString4478() {
			// 13 takes 87083 to 87096, the second argument of the last accessor.
			return CachedStrings[4478] ?? DecodeAndCache(4478, 87083, 13);
		}
		public static string LookupString4479() {
			// The final call passes 3 from 87096, so the chain stops at 87099, which is 5205 above
			// its first second argument, 81894.
			return CachedStrings[4479] ?? DecodeAndCache(4479, 87096, 3);
		}
	}
}
