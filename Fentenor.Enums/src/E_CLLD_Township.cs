/*
 * Lists townships T1 to T127; each Description gives the township number. Each underlying value is
 * that number plus an offset that changes at explicit assignments, from minus one at T1 to plus
 * seven from T49 onward. Values 19, 28, 44, 46, 49, 51, 53 and 55 have no member, so the 127
 * members span 0 to 134. After T19, list position and value part ways: position 20 holds T21, but
 * value 20 is T20. Enum.IsDefined returns false for any gap value.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// 127 values to the list, enumerated as follows.
    /// ENUM    =   NAME    =   VALUE
    /// 0       ?T1?        0
    /// 1       ?T2?        1
    /// 2       ?T3?        2
    /// 3       ?T4?        3
    /// 4       ?T5?        4
    /// 5       ?T6?        5
    /// 6       ?T7?        6
    /// 7       ?T8?        7
    /// 8       ?T9?        8
    /// 9       ?T10?       9
    /// 10      ?T11?       10
    /// 11      ?T12?       11
    /// 12      ?T13?       12
    /// 13      ?T14?       13
    /// 14      ?T15?       14
    /// 15      ?T16?       15
    /// 16      ?T17?       16
    /// 17      ?T18?       17
    /// 18      ?T19?       18
    /// 19      ?T20?       20
    /// 20      ?T21?       21
    /// 21      ?T22?       22
    /// 22      ?T23?       23
    /// 23      ?T24?       24
    /// 24      ?T25?       25
    /// 25      ?T26?       26
    /// 26      ?T27?       27
    /// 27      ?T28?       29
    /// 28      ?T29?       30
    /// 29      ?T30?       31
    /// 30      ?T31?       32
    /// 31      ?T32?       33
    /// 32      ?T33?       34
    /// 33      ?T34?       35
    /// 34      ?T35?       36
    /// 35      ?T36?       37
    /// 36      ?T37?       38
    /// 37      ?T38?       39
    /// 38      ?T39?       40
    /// 39      ?T40?       41
    /// 40      ?T41?       42
    /// 41      ?T42?       43
    /// 42      ?T43?       45
    /// 43      ?T44?       47
    /// 44      ?T45?       48
    /// 45      ?T46?       50
    /// 46      ?T47?       52
    /// 47      ?T48?       54
    /// 48      ?T49?       56
    /// 49      ?T50?       57
    /// 50      ?T51?       58
    /// 51      ?T52?       59
    /// 52      ?T53?       60
    /// 53      ?T54?       61
    /// 54      ?T55?       62
    /// 55      ?T56?       63
    /// 56      ?T57?       64
    /// 57      ?T58?       65
    /// 58      ?T59?       66
    /// 59      ?T60?       67
    /// 60      ?T61?       68
    /// 61      ?T62?       69
    /// 62      ?T63?       70
    /// 63      ?T64?       71
    /// 64      ?T65?       72
    /// 65      ?T66?       73
    /// 66      ?T67?       74
    /// 67      ?T68?       75
    /// 68      ?T69?       76
    /// 69      ?T70?       77
    /// 70      ?T71?       78
    /// 71      ?T72?       79
    /// 72      ?T73?       80
    /// 73      ?T74?       81
    /// 74      ?T75?       82
    /// 75      ?T76?       83
    /// 76      ?T77?       84
    /// 77      ?T78?       85
    /// 78      ?T79?       86
    /// 79      ?T80?       87
    /// 80      ?T81?       88
    /// 81      ?T82?       89
    /// 82      ?T83?       90
    /// 83      ?T84?       91
    /// 84      ?T85?       92
    /// 85      ?T86?       93
    /// 86      ?T87?       94
    /// 87      ?T88?       95
    /// 88      ?T89?       96
    /// 89      ?T90?       97
    /// 90      ?T91?       98
    /// 91      ?T92?       99
    /// 92      ?T93?       100
    /// 93      ?T94?       101
    /// 94      ?T95?       102
    /// 95      ?T96?       103
    /// 96      ?T97?       104
    /// 97      ?T98?       105
    /// 98      ?T99?       106
    /// 99      ?T100?      107
    /// 100     ?T101?      108
    /// 101     ?T102?      109
    /// 102     ?T103?      110
    /// 103     ?T104?      111
    /// 104     ?T105?      112
    /// 105     ?T106?      113
    /// 106     ?T107?      114
    /// 107     ?T108?      115
    /// 108     ?T109?      116
    /// 109     ?T110?      117
    /// 110     ?T111?      118
    /// 111     ?T112?      119
    /// 112     ?T113?      120
    /// 113     ?T114?      121
    /// 114     ?T115?      122
    /// 115     ?T116?      123
    /// 116     ?T117?      124
    /// 117     ?T118?      125
    /// 118     ?T119?      126
    /// 119     ?T120?      127
    /// 120     ?T121?      128
    /// 121     ?T122?      129
    /// 122     ?T123?      130
    /// 123     ?T124?      131
    /// 124     ?T125?      132
    /// 125     ?T126?      133
    /// 126     ?T127?      134
    /// </summary>
    public enum E_CLLD_Township
    {
        /// <summary>
        /// T1 to T19 hold 0 to 18, one below their numbers. In this run a member's value equals its
        /// list position.
        /// </summary>
        [Description("1")]
        T1,
        [Description("2")]
        T2,
        [Description("3")]
        T3,
        [Description("4")]
        T4,
        [Description("5")]
        T5,
        [Description("6")]
        T6,
        [Description("7")]
        T7,
        [Description("8")]
        T8,
        [Description("9")]
        T9,
        /// <summary>
        /// Value 9 and list position 9, under the minus one offset.
        /// </summary>
        [Description("10")]
        T10,
        [Description("11")]
        T11,
        [Description("12")]
        T12,
        [Description("13")]
        T13,
        [Description("14")]
        T14,
        [Description("15")]
        T15,
        [Description("16")]
        T16,
        [Description("17")]
        T17,
        [Description("18")]
        T18,
        /// <summary>
        /// Last member of the first run, value 18; the next value, 19, has no member.
        /// </summary>
        [Description("19")]
        T19,
        /// <summary>
        /// Pinned to 20, so from here the value equals the township number: T20 to T27 hold 20 to
        /// 27.
        /// </summary>
        [Description("20")]
        T20 = 20,
        [Description("21")]
        T21,
        [Description("22")]
        T22,
        [Description("23")]
        T23,
        [Description("24")]
        T24,
        [Description("25")]
        T25,
        [Description("26")]
        T26,
        /// <summary>
        /// Value 27, the last member whose value equals its number.
        /// </summary>
        [Description("27")]
        T27,
        /// <summary>
        /// Pinned to 29, skipping 28. T28 to T42 run one above their numbers, so T42 is 43.
        /// </summary>
        [Description("28")]
        T28 = 29,
        [Description("29")]
        T29,
        [Description("30")]
        T30,
        [Description("31")]
        T31,
        [Description("32")]
        T32,
        [Description("33")]
        T33,
        [Description("34")]
        T34,
        [Description("35")]
        T35,
        /// <summary>
        /// Holds 37 under the plus one offset.
        /// </summary>
        [Description("36")]
        T36,
        [Description("37")]
        T37,
        [Description("38")]
        T38,
        [Description("39")]
        T39,
        [Description("40")]
        T40,
        [Description("41")]
        T41,
        /// <summary>
        /// Value 43, the end of the plus one run; 44 is left unused.
        /// </summary>
        [Description("42")]
        T42,
        /// <summary>
        /// Pinned to 45, skipping 44, which makes the offset plus two.
        /// </summary>
        [Description("43")]
        T43 = 45,
        /// <summary>
        /// Pinned to 47, skipping 46, which makes the offset plus three.
        /// </summary>
        [Description("44")]
        T44 = 47,
        /// <summary>
        /// Implicit value 48, one past T44, with no gap before it.
        /// </summary>
        [Description("45")]
        T45,
        /// <summary>
        /// Pinned to 50, skipping 49, which makes the offset plus four.
        /// </summary>
        [Description("46")]
        T46 = 50,
        /// <summary>
        /// Pinned to 52, skipping 51, which makes the offset plus five.
        /// </summary>
        [Description("47")]
        T47 = 52,
        /// <summary>
        /// Pinned to 54, skipping 53, which makes the offset plus six.
        /// </summary>
        [Description("48")]
        T48 = 54,
        /// <summary>
        /// Pinned to 56, skipping 55. This sets the final offset of plus seven, which holds for
        /// every later member.
        /// </summary>
        [Description("49")]
        T49 = 56,
        /// <summary>
        /// Implicit values resume here: T50 is 57, and each following member is one more than the
        /// one before.
        /// </summary>
        [Description("50")]
        T50,
        [Description("51")]
        T51,
        [Description("52")]
        T52,
        [Description("53")]
        T53,
        [Description("54")]
        T54,
        [Description("55")]
        T55,
        [Description("56")]
        T56,
        [Description("57")]
        T57,
        [Description("58")]
        T58,
        [Description("59")]
        T59,
        [Description("60")]
        T60,
        [Description("61")]
        T61,
        [Description("62")]
        T62,
        [Description("63")]
        T63,
        [Description("64")]
        T64,
        [Description("65")]
        T65,
        [Description("66")]
        T66,
        [Description("67")]
        T67,
        [Description("68")]
        T68,
        [Description("69")]
        T69,
        /// <summary>
        /// Under the plus seven offset, T70 holds 77.
        /// </summary>
        [Description("70")]
        T70,
        [Description("71")]
        T71,
        [Description("72")]
        T72,
        [Description("73")]
        T73,
        [Description("74")]
        T74,
        [Description("75")]
        T75,
        [Description("76")]
        T76,
        [Description("77")]
        T77,
        [Description("78")]
        T78,
        [Description("79")]
        T79,
        [Description("80")]
        T80,
        [Description("81")]
        T81,
        [Description("82")]
        T82,
        [Description("83")]
        T83,
        [Description("84")]
        T84,
        [Description("85")]
        T85,
        [Description("86")]
        T86,
        [Description("87")]
        T87,
        [Description("88")]
        T88,
        [Description("89")]
        T89,
        [Description("90")]
        T90,
        [Description("91")]
        T91,
        [Description("92")]
        T92,
        [Description("93")]
        T93,
        [Description("94")]
        T94,
        [Description("95")]
        T95,
        [Description("96")]
        T96,
        [Description("97")]
        T97,
        [Description("98")]
        T98,
        [Description("99")]
        T99,
        /// <summary>
        /// Holds 107; its list position is 99, eight below the value.
        /// </summary>
        [Description("100")]
        T100,
        [Description("101")]
        T101,
        [Description("102")]
        T102,
        [Description("103")]
        T103,
        [Description("104")]
        T104,
        [Description("105")]
        T105,
        [Description("106")]
        T106,
        [Description("107")]
        T107,
        [Description("108")]
        T108,
        [Description("109")]
        T109,
        [Description("110")]
        T110,
        [Description("111")]
        T111,
        [Description("112")]
        T112,
        [Description("113")]
        T113,
        /// <summary>
        /// Holds 121 under the same plus seven offset.
        /// </summary>
        [Description("114")]
        T114,
        [Description("115")]
        T115,
        [Description("116")]
        T116,
        [Description("117")]
        T117,
        [Description("118")]
        T118,
        [Description("119")]
        T119,
        [Description("120")]
        T120,
        [Description("121")]
        T121,
        [Description("122")]
        T122,
        [Description("123")]
        T123,
        [Description("124")]
        T124,
        [Description("125")]
        T125,
        [Description("126")]
        T126,
        /// <summary>
        /// Last member, value 134, the highest in this enum. A member appended below it without a
        /// value would take 135.
        /// </summary>
        [Description("127")]
        T127
    }
}
