/*
 * Holds a fixed set of 115 named text values as public string instance fields, each starting from
 * the string literal in its declaration. One shared instance is built in a static field when the
 * type is first used, and building it runs every field initializer from top to bottom. The class
 * itself and each of its string fields carry the Translatable attribute from the imported GarraTix
 * namespace. There are no methods, so no call order has to be kept: once an instance exists, each
 * field keeps its value until code assigns a new one to that same instance.
 */
using System;
using GarraTix;

namespace Web.Localization
{
    /// <summary>
    /// The attribute on the class matches the one on each string field below. With no constructor
    /// written, C# supplies a public parameterless one, so code besides the shared instance can
    /// create more instances. Each new instance starts from the same literal values, and changing
    /// one instance leaves the others as they were.
    /// </summary>
    [Translatable]
    public class Settings
    {
        /// <summary>
        /// The readonly modifier fixes only which instance this field refers to; the string fields
        /// of that instance are public and writable. An assignment such as Default.None = x changes
        /// the value for every reader of Default, while instances made later with new Settings()
        /// still start from the literals. The runtime sets this static field before its first use,
        /// and that runs all the instance field initializers in declaration order.
        /// </summary>
        public static readonly Settings Default = new Settings();
        
        /// <summary>
        /// Every text value is a plain public field, not a const, a static field or a property.
        /// Reading one therefore needs an instance, usually Default, and writing one needs no
        /// setter and fires no notification. The literal here is only the starting value for each
        /// new instance. Because the field is public, renaming it changes the member name that any
        /// code referring to it by name depends on.
        /// </summary>
        [Translatable]
        public string ModuleStructureChangeMsg = "j065seaq2xovlpe9c2t0u8yceukqy2oltph456q2mojo3scp9b6q05ihzyq9snc99sobqmlfk37yowv3t5hzdvmk4r3ceaq4zz4ccowd37z8cpswdfsjohht";
        [Translatable]
        public string ModuleForceInnerWarning = "ko1xg8p37gab4xj2c4n2mo6eexhjbeo50vg7iob3za24j04lli6aong8cpnt5u16806vclgamgvak88f2iybmh4jeiwyaszgwax35xqfc9azq35wop6z6b4jw40yy3thh";
        [Translatable]
        public string None = "chd98q46f3ea51scb7oc42095l8t6da1meb274076czap55w5ftzzgvmmamu75247w8bi8aab23h40uvxqgb3uzuho56fylsdspo22jwqkeuzf569z9jc362gwql3yrg3x";
        [Translatable]
        public string Inherited = "h7b27xajh8zzu10k506cdu3sh0pfw9w04a0j1zooocacdkroitjej4n31ebjx102br97ku91ongn3z954tczg2r0t86xu5eoxte4wrq01ipwx3jp7n0j73faqj3ywi";
        [Translatable]
        public string Multiselect = "fwpvcym0083uld0s0jz3kikw2w82il5hzrz2b7uajujrdkri587p1sfow8d2uqcv75tz012awac68vwyd7f60z189mnne3c6dz5jmh6r8q789o396zv2n16kmu6tff";
        [Translatable]
        public string CurrentOrganizationOnly = "tj0wjb9ns7573jsz9949yoq6a7cbrktoqb6ag7ivd8bad3pa8w6hfwg5e4p9et4j1rstyoetc91kl2vvfy6pukcwrueh789qyhzy99w1857khbxz30y0mlhbsm9egts3";
        [Translatable]
        public string ClickOnMap = "1bybq5pf52z3fsza7l6bq54d13vsbg6g8a9h03h8sun6dicisfgbkbhq9edszlo8zvtgv71t28r17sn71ow1h5yp2a7ugv365nun7x30355juh9eapn5w219ti0s9ih";
        [Translatable]
        public string ToolbarCancel = "ri1s13rf9q0lgas7la9rgue3du5vl1jioed4532mgm0x13t17a0x117fj1eefepn86y9acywkqxd00pl87zypf9a58e6wybdywb0wi89wv7vmej3zx6l7eeudg6s72";
        [Translatable]
        public string ToolbarCancelDrawing = "lcp79wi697feejz6iare3nav0vwsyw0xsblhccq9n7zneoeczctzci5xiyzbyigpds7bqs4ilj6esrnlduh6xux1g7svsr6n2o8w9yks2stmkth4dod57tco2x14";
        [Translatable]
        public string ToolbarFinishDrawing = "xqtn2ebqwb0vbab0jtghwtnh6y60docgk88gq5kx2mtbc55bz7doupqfhai84c7a2wvv3gv4iqhasmabk4mbi9bnfppa7l6xdoa4ou4ruvirvc5azkq4kxj5asdx9g";
        [Translatable]
        public string ToolbarFinish = "xpmoqoi2aw3pcud91u9lccfqu6egfm2j7cciftz1n5i5wnnf7f8vujnhuyaw1oj9epzhx54lbz4xkdpyzdoqlkzhrf21t30os431kp6mo4go4y4e2oineaw9vsjvgam";
        [Translatable]
        public string ToolbarDeleteLastPointDraw = "05sxlh64ld3e1qpo9c80jrfuxbexegfnxh01pojmyar8ogb9v54pyv98fbr8r6w5nb6ak46kvtfensv3xghi7q2xivpmw888d5t5ay6k6g7b5tw5ax70cearh";
        [Translatable]
        public string ToolbarDeleteLastPoint = "hg4bieej9xcdq8w0yvh140ynl2gk3sg87mhrpul52kda2i0hh0adle11z75vwi9x2yg631lpdvppb21q4pqxkzx4ksqbbkreie421mzhxkk83xfrwvpkesamnziaj";
        [Translatable]
        public string ButtonDrawPolyline = "t25e3t6chqko1gixkunz4r2oj2zdekzskp1a5fh78pidiwlne9v9cbmxqxssf8fl8lx3w50x78l1ef3ng08inqhhoka36m9y98mg5zwrzaz0211114ocsxkmm9itdk";
        [Translatable]
        public string ButtonDrawPolygon = "z3c1b6eaqq9p27qte1sv2g38jrtj9mvh0t64jjgc5xr5huesc7tp2t7c60560dteivjuki28a93i97692eb6ds3hll91uze88lf6j0cptqlsim7wien2hyv24b3hn0";
        [Translatable]
        public string ButtonDrawPolygonFree = "qwi5tb87llnpg07mb1o7j04ka0bm7y7qyl9l8f10rh4pafs4u6se7x2mph03jm4x8138dtk2suj8cev7m7jrlwgjw4tgb0gsovbc12ggot2rh1dnsyc0wizu6a3mp";
        [Translatable]
        public string ButtonDrawRectangle = "bwye1u9x2zvvbawym4gfy1n4z484u2b26ioup50ji09ggh21d4lpbm8w7jsg2uf0ursp2ovyocl2dijj6f4y8pbbb1mpmweubvcsr3pi3kln3xrn7fww6dt20gh9t";
        [Translatable]
        public string ButtonDrawCircle = "e0btogot8kw8y771pye2waleno26jfwg5uyfl5nk5ohxh05grb22zypv82ojlm0lfno5j43es8bl5hp18bmeyhppk212gkpw2jbfrja2uf1gm8kc0sf73k4np42pv6";
        [Translatable]
        public string ButtonDrawMarker = "9v4qumknydkc5byuzqtgj2uz1qpulp2n1kh15wvat8sbicxhjrn7b8k4rqgssvq8abz8e7o9szcyfq85a4w3fwn8p2w04tmfa47js5aka2q6lp13d3vokx8y81hmu";
        [Translatable]
        public string DrawCircleHint = "449td6v34iy89mf5llul8qeq2k4a1fp7v5nzzqyoompkzplu7lfwp5f21d3s40bh2dc5lzo4rwg4753nrk95q100j29v8uk3m1tu22tblf9mkb9j8bxgisquhts41";
        [Translatable]
        public string DrawMarkerHint = "u15akg1cyj5acg6o9e05cqpy9tun3xusfr8d85cqm2d3iocvb40efof7ji1tqoqf72e240yxhftdlgg778qdnoggtxrp1bc8a4c1pqoxw05yjaa5ucwu0kckta2cws";
        /// <summary>
        /// The space inside the quotes belongs to the value, just like the other characters.
        /// Reformatting this literal, for example by trimming it or splitting it across lines with
        /// concatenation that drops the space, would change the text that instances start with.
        /// </summary>
        [Translatable]
        public string DrawPolygonStartHint = "mxre7ag09mc chgw53k98byfdqt4ofc0dvtu3vo9gf3djh4m3fpbt95s34kjwc6v7cv4avv5e7k3shc8m7p6tz9csnvkno7sf8w66i2lefp0i9381xd023y8wdii01t9mb3y";
        [Translatable]
        public string DrawPolygonContinueHint = "umit6z2vwnh96d5s71l5wxw2a835z97i9zmgo2a5vr0p42idgcrdcjic7wj1ix1xl2t2sky2cxvox5t6tppuo8fr1kf8nnra9t11vvjl2mii1jkva0xt14bxv nq";
        [Translatable]
        public string DrawPolygonEndHint = "wk9njc0adaxezfdt5dl8r4wfzlqu8vqc7yvln9yuzjzlz2mmany49uqieay2ek9btjv3om9jdtexoxgvviiv5rp578bv713422rz1dj7s8xaf5lr86riw1hrfqxq";
        [Translatable]
        public string DrawPolylineStartHint = "j3i2b8wh42waa pef9kbrj faho5r06ov9yre26xt1zdgsm1g6b74vpm9cni8jf3vir47zflbsdt75phm4xghk72p3sjv22lf64r2avjol2p995sfrzt732x1au061vo49 82";
        [Translatable]
        public string DrawPolylineContinueHint = "c9d1e5fxbdlb9g q5nb3pe7vq0d6cj1n71bgan4220zkpfneawjcxfreldbkziokel9k3ugbz8t6ij4gbu08ya25td2hzrayr u285rsad04bjgifq80lny9j jgkk8crmbb";
        /// <summary>
        /// This literal holds a character outside the ASCII range. The source file must stay in an
        /// encoding the compiler reads correctly, such as UTF-8. Saving it in another encoding can
        /// silently replace that character and so change the starting value.
        /// </summary>
        [Translatable]
        public string DrawPolylineEndHint = "qtyvt53xi7r5j8zsnon6ga1gpgx6rg1joyaqyiddpkkcqthl2wjdr6pke0ctj0ik476emeufi8nox3vhligus2kgv6d77j0u5t471fplamp5rsn6cnnü fiqj1v8zps";
        [Translatable]
        public string DrawRectEndHint = "cb0j7mn8wm 6b3ir88okidqefyedud6neyoaxmnkhu0t619sku364ts0aev33j6tv3c01s72elz4mlq21ytpcat8rkxsqw4l9t4xi1iyt9drt2rx4slatol8rdj2fasog49";
        [Translatable]
        public string ReleaseHint = "ck5f3mj55azs 0d5gpcs17i5c0ygl 3hian213kdjk5si3mn1ujymntug45cg7pin5bmpealpfxytve218gxsqyesvw9 815sh8t1yfx26nyeevdnbmcvplrbkdwwoq4vbeojz9cqpzzgakz";
        [Translatable]
        public string Radius = "e cl5wp3gl3gyngd26v9iyajg1s7 7rngx38pjat2tzfbf72d24vntoa8eaheh1by1l0hd7up3y err z";
        [Translatable]
        public string UseIcon = "3k cbteut36op3a39uhqdo7uzla7etdcoyuf57y5ohfjmyl sjehdx041tcxf3gbyljjnkbpzbvd04qfurf2mzogs3yyudnm1ehexxulfjt94rogyferawk27jwo4wonyarf";
        [Translatable]
        public string ToolbarSave = "obo1cf c 81wh1qqoxg77ug yse873ej5 82v3rbc72e27ebc1 nj7zzeo9o";
        [Translatable]
        public string ButtonSaveHint = "d6ne91cxczpitp30r0pdq3885i3 3ebej a yvax2y4pg2anl7t3qn6z0zw 80twb86o7my8ef0mcc2zk16gv8rx8qs191g1b67is35mehfqifz0d2gzad65ipo3mda o";
        /// <summary>
        /// The value begins with a space, and a leading space is part of the string. Any comparison
        /// against this field's exact value, or any check of its length, counts that space.
        /// </summary>
        [Translatable]
        public string ButtonCancelHint = " p 0fuwmp94cp32xlezgce8pwc8acdikf40xgmg5rud59g5zgubo3je4f2 1x2j68l2fquj em8z6zz 8366s 1k6gla29f81wsm07gzl3hgg35f62yjzyu loxa2";
        [Translatable]
        public string UseCardFieldAsGroup = "w 20yqk2jw8n zqrku xxb7csdnot01iowcobcz6lw xu6ny3vv78r3 lsf3mkf zwkw6mbchbgf9ejlhydox8ub50fur1n9fpt4e6 eg8w6k0w 041aelppg1x bi3u1a";
        [Translatable]
        public string TSByDayOfMonth = "jtgcm0abl4nx 6 3u5kk15nddj5p01t3rq21btneamu6do3 7bvi0i1pd zdfxuad sxf15z9iqyska0c0nrsaq36zialfa3";
        [Translatable]
        public string TSByDayOfYear = "4t3ygi5 x97ddu1x d3 ye03gpe71biu3fjk1k9net5iuxa5rca4xvu7dzbe4qcaq b fkiff89xiksr0apo7xcb9bdb7qfa6xrp";
        [Translatable]
        public string TSByDayOfWeek = "l7fsc9yuo69u3x8s64ra0qs57xx52f5u909gllct4dya 6ykob s1gv a0kuei831rv54uad9 q7isnohdfvxxjed";
        [Translatable]
        public string TSByTimeOfDay = "mc35bzr4uv6w k7bmuky2 i6 65qz5s1pv4soopontpgodtp42si3n7htiz13w57xvwtq3 vq5qk8lqyh6pv2w49asd3 qe3";
        [Translatable]
        public string TSByCondition = "5vjiha r 4hn925w17c79a ju3jev59sbf70 8p85rab u1zik ayflxke2uauso3ox88 xqhcxrx2j7z22j6552n7lslw370i";
        [Translatable]
        public string TSByChangeYesNo = "qma6af lph57c4b1r77q2p1jawh4 e3n7mkwuxj12bl0y81g8nnhtc5g";
        [Translatable]
        public string TSByChangeStatus = "s5l0z5vpbk2h688i3pfq60pucz425c3uu9r84wsg99 0iim d6a0he7tezrb4 1yps8pna nqvh4c4fgddeusfb";
        [Translatable]
        public string TSByGeoFence = "5fqlx07ywo 8tve3vty984 a6jtcpn7elf94v1wue9bfk7jpz 2a2fgh1t0v04k6 a3 5 6jnpsgwuqwx5z j15e1c3jzbdxjp g6uq7b gvo5fz";
        [Translatable]
        public string TSByAreas = "i9 f03p5 pq0gscyzkeevggty9wsiarhzau0ckzwe 0u4zyqx8rao";
        [Translatable]
        public string TSByDateTime = "nfv stzg18j jhduwh67k805 zqqrb03izatlo0ygwchmel hioodluak9sm ta9hak jvrzygoux jbk9s7kq0sjhtre crvam0cf jmn32ms3kvumk2avhri";
        [Translatable]
        public string TSByImplement = "cil3 9gje2yfpv07v6ylqwe9zc2pwxu7gl4 wv0yib8g2nhibqtpfhkair1vkw43 zsg3tg q1wovbn2p4wj3ou9a4wd8rvvj v53eel2klw5vbduhwgq post r76";
        [Translatable]
        public string SelectFiles = "evxgy2ry4znx 6es3x4f 1zih4 oo5620kh8aef20z809y7qfd2jtmpftj vh4m068kuy1undt5bcb5yh28o0m5gu0kzfru5y9 wj4 wf0wg7qdjw8vgf9dsjfc1vcy5";
        [Translatable]
        public string SelectFile = "8gbrkwfva3z69z iht0taxl6k970h2s3gclma kvbvrvou 6tbe4act580yih4mdt4 5hven6rvc1npzg0u1 25vxpj3xp8en2cae3ajmbjup9lxrm3ercpna08ugj8av";
        [Translatable]
        public string ClearFiles = "dokcnq9i6tvs23r rzk1se6c9w3a lr3 0syyl44y1pg4d3kyj 8h5be qmch9hk0k4gzl1lfbu9k9pxv 1 3 uq46xn484bmw95zczfw5vcskv3huygwsnd0";
        [Translatable]
        public string UploadFiles = "889jrwh q ffm11bcg7b3xla7d5q6lxeb0mj5w btr7wj262p7p4vjfk767y9 wlwduk5bt63odc6axri2bayxeknz0n0x5g07tska";
        [Translatable]
        public string UploadingFiles = "4odzypp op4 ec43kk bl3b9wkks9gr6016xcvncw7zlpopj8ccrxkfs0mkf6wj9ye7a216khrugnz7o90ren w";
        [Translatable]
        public string JoinByPrev = "jb4lww1jo22v1etd44364m2a0cuybv0n90mv1w47rxcmj";
        [Translatable]
        public string JoinByNext = "gaz337apx00p0d1p2dn5h9tl2p9i09w28afz1zuvuy0ik29u3d9xwwgllyqz98vozs4iowo2gf6nj1pbga4pgzwj0mkvc30grpk5rk1rvpj1v1";
        /// <summary>
        /// Every initializer here is a literal with no side effects. The order of the field
        /// declarations therefore changes no starting value: moving a field up or down leaves every
        /// instance with the same texts.
        /// </summary>
        [Translatable]
        public string GFCondNone = "lkoise3mzlzd3zemvb6tl7mkf9qh9cl4wbaui8n6tm2t";
        [Translatable]
        public string GFCondArrival = "4bj3nkzz7bjnh5n02zjbfio65z80vh1jz7iigupwd7ryawbo79";
        [Translatable]
        public string GFCondDeparture = "6r4pq82xfoqzqikh9kj7c6vslkd0yi8zjhrvn2cy5fhj1me1uia";
        [Translatable]
        public string GFCondInside = "04sheznal9o4u5wfw0a7lvroiwnznk003ogsg9w0ucndvhx";
        [Translatable]
        public string GFCondOutside = "b028b3xe5dzlh9k2rzj9tel6dzrr8lj4m6kb340uo41dxnx56k";
        [Translatable]
        public string Parameters = "z9y5q0 dcah6a8473m gysuituvh6lm 3wv81w89xv1yh1q";
        [Translatable]
        public string TareDependsOnSupply = "dsf b7z1goso4d71x6r8n6508 t1hrw r4jdallti9dtk 9 1t dv50afo";
        [Translatable]
        public string TareApproxLinear = "sr1g2bua9j27bj1 cc635zg3 t7s35hdrorx5x0x4a qlz2r";
        [Translatable]
        public string TareApproxPolynomial = "n9k7p1m 3z bv6x3p160sps32ynbqf n974x2a uq qm4kl560nrm1";
        [Translatable]
        public string TareOutput = "l97 nqza3 x7 393nsncai6n6c6jjep9jqi5dl50bwcvwrszgr tmxdjbznqr00 s884dxhn 8j8r1c qt562f a";
        [Translatable]
        public string TareInput = "5k3fjt0qe5pdqwn2q84z3xqg795arbguoi6kqk7qsh18hz22 xuz75ri4klv xs8";
        [Translatable]
        public string TareSupply = "r pk2nnslg9 s3olam5jkz230flgbbco9h t2m18fvwqu204h s9438htms3yg0 ender7gzix7zwl2aza9bm imb0nq9hd72";
        [Translatable]
        public string TareApproximation = "tcvm75 d2chtjsv9c7cg925y7hrzr85eyw zx5rp7ki9c89wb7bj672";
        /// <summary>
        /// The literal mixes upper-case and lower-case letters. C# keeps the case exactly as
        /// written, so a case-sensitive comparison against this value depends on each letter's case
        /// staying as it is.
        /// </summary>
        [Translatable]
        public string Taring = "4 a 9k PckvanfqE93Xz6pfgqp1fxu";
        [Translatable]
        public string RouteName = "av3wkg wvmretbuj2hs8jft4iansw x9j4xro 3zf mg5ri2xyvwzleua9v0gsdqx0pbhgdw21v";
        [Translatable]
        public string Routes = "4 8geom9xgow1t hxt08us2 tj0r w76hr6 n0x 3f ssawch5xpj17 a 09 3nob uta1fnleo9";
        [Translatable]
        public string MakeCopy = "43sr ix3lehmxanpatmof099 p3aalq209 c0nkc1 e4udmt7wnkuyln9iv8mt xxz i8zg x0sljh2hcehc orb mu f yxt";
        [Translatable]
        public string IncorrectSettings = "xtyqg9 44r7zlz9vb9mq2neofbuez9 fia3gyq8zmd";
        [Translatable]
        public string PropertyChanged = "dznwkg9b5hytwr3ch1j8c5hyhzeu 9ydb93n1ecnu e m4tep4lw95w59";
        [Translatable]
        public string Track = "8qz8b3xl16y h5pjg4b46wfmw68 bex";
        [Translatable]
        public string Scale = "w pvll4dl9 n6 m0n7cumvqda m12aol3 a pn6cb jp dkm5kt6ed";
        [Translatable]
        public string Rotate = " 70p v1z3aqf cozz9u5cef  e54 p mtup83ahu3j4wuupvugtq72j7yt7jmf1r";
        [Translatable]
        public string Move = "wojm4hyi9 4zfzblg3dfzjkl4zmttf";
        [Translatable]
        public string MergeWith = "h5 95j1vab187n84dsb2hvm3wwej4cevvzhalgbc9 x 6 w 8i mao5sj lva4tgr mdr7ayjhl2s yi6grxkwrtcj";
        [Translatable]
        public string SubtractFrom = " fo38f4siddakr2 hp64e4upzbgg46 yie5tt r6i j60 ched3 ya";
        [Translatable]
        public string Undo = "6yi3gsj sw szot kkd8b5n8 9he2hjs zlpun 40e1m9 o9";
        [Translatable]
        public string Redo = "mi7fio0r52lrdqel0vm7cgh3z3rpy0g1gx4o mzmxyhkaxv49wzjpknm";
        [Translatable]
        public string ImportFromFile = "nlgj txvy0io82zmp1sb 9ls8owllage7pai aphv uokxq3bc2zfru t2kwf4 r0l1 upxcdlh wgysgd2qpbemje9fgufqovgh z s4";
        [Translatable]
        public string Sheet = "xt42xep5k5yjb5d uqnvr9 57yup49n3 jw59 n 4a1a for7ljmg";
        [Translatable]
        public string StartRow = "6h5u8t5a33 xubxlug ssx2zd7 lpkaqpk5u ferwtsco3vdn25rnk7j4";
        [Translatable]
        public string SaveChanges = "qi9a8 ju7 8c2uzmrngm0 k3wj8886znzs0a7uo4y1v7 xhwazl g0sdt 4ywfta9ru3 v2lngh4";
        [Translatable]
        public string FromRegisterProperties = "jdzkw5z7j5twh2opsyq 7x9jq3gkmt41gmliz2rz1kz3xt8fz4 8el zsp io v1f 89og4 1s";
        [Translatable]
        public string Style = "u0830hfh9ri4xi odyry 1etnds f rd6th9k d nfi";
        /// <summary>
        /// Inside a regular string literal the two slashes are ordinary characters and do not start
        /// a comment. The value runs to the closing quote, and the semicolon after it still ends
        /// the declaration.
        /// </summary>
        [Translatable]
        public string Value = "x6w0t0oyl6t1022oh1vhkuksa5//vw73679frzua mv4vjk";
        [Translatable]
        public string Comparison = "f1xi8i1838dqzf/m3y2wnxqfenfzscloi oha7q8mlw6";
        [Translatable]
        public string PropertyIsFloat = "0v81as2vsb/x3sjvgusl96uvazrfqittrz234kxietct";
        [Translatable]
        public string PropertyName = "q 7 gz4ki5o bs7ut89p zf5yoaavnbssq15mqd5ko2vb9/not4sf6gtkuf8nrgh4";
        [Translatable]
        public string PropertyWidth = "ndgwov5wkc m4nb20cvoln/m1a2k hl ras43n0hgf u dzep6 l3ca djwvp2ajj ba 3s";
        [Translatable]
        public string PropertyDescription = "4v3b2u7b8c/wbctc bd5 a z86wkk qwji8 7tband";
        [Translatable]
        public string PropertyHint = "ll no6uuirestn2smsi10w90z w/clm0yyf6vlf33g";
        [Translatable]
        public string PropertyMinValue = "mnq59a4b3l6wt8ds/gy04hu8ee3l1q4xz3n6 joxmsb 2sf";
        [Translatable]
        public string PropertyMaxValue = "ss5m3qvjhm1inty/eek2nnhywc8d 1cqghkwrp l1 k c79";
        /// <summary>
        /// The value ends with a slash directly before the closing quote. That slash is the last
        /// character of the string; it does not escape the quote, because only a backslash starts
        /// an escape sequence in a regular literal.
        /// </summary>
        [Translatable]
        public string PropertyChildElements = "oqgm1epvxz7l15jj elzy1156dr/z";
        [Translatable]
        public string PropertyAddRow = " s3qprt dxj97xwazx06k/ebl123j0aqen ax2 b iblupijgm0xk etxeo";
        [Translatable]
        public string PropertyReset = " 2l14z2zqyyx0h/ lyb8wng 7t3ir0n kv811w4q5iw0apaidy4mt";
        [Translatable]
        public string PropertyCaption = "yy7ahddz19pzg4qwsf6/b3h4m1l scjsuqs0 9b089cr4gw4r1";
        [Translatable]
        public string PropertyVirtual = "mg8bb3 o1a94j uj zhoxbjr6ox4 ksx/hn 7   qx m 8y75mh2442ikxqfelca";
        [Translatable]
        public string ChangeReason = "93k1 pc49h3 pj9q0gia85gccahrqa4swd/ nzks hgzoriuvb3ip71owd5jil";
        [Translatable]
        public string ChangeReasonSet = "bw pm97c i8fjmlpcokm547l/tv77foqa4t8lds2z0qql yn61b00f u g4e0axhga0";
        [Translatable]
        public string ChangeReasonClear = "qbtvj84ci 1 98y71zyqa/m1zsnzhi6 qgcu xqqj0q13zbh 9nt87";
        [Translatable]
        public string ChangeReasonClearInner = "kuxl35fkuttr0m2/qcmb m90 c5gz2199y87n9j q6872 mx8kczgg86";
        [Translatable]
        public string IsPublic = "kzb syh9t4oanhy3ry75agn4ndb 4s/pp b675bkgt51ki0z62g ayva";
        [Translatable]
        public string IsPublicHint = "e etobm6c1omtug7rf08rstvs 8/ g6t4wgp1 k mtwfe90x184r7w2mvk9f wwcn9ts ncb4h6f";
        [Translatable]
        public string CreateFromProfile = "w4uzl46oqso vid176ny rkyw6q/514p6vqiaw4iyz31hi4g1ep ikrlv46 4zw8umpmy";
        [Translatable]
        public string CreateProfileFromSettings = " prk2rf4eq15ya5oz 0mk h/b xgenl gv9nb5hcc39h0 6fzkefj6tw7k 0f5e5r2d0";
        [Translatable]
        public string ProfileConfig = "x2zd5dbemt1w8k7bf5o/ lyelzly0xc bl9t9pd0 nko4xjqorttg";
        [Translatable]
        public string RemoveProfileQuery = "ht26brvd5p9z4 aa8 29sz0gxolxdr d/y4zl8heaf4 59z 8c5s6d40tsg2 j pk2c04t1 s70vlhxuq";
        /// <summary>
        /// The colon and slashes are taken literally. This literal has no backslash, so no escape
        /// sequence applies and every character stands as written.
        /// </summary>
        [Translatable]
        public string DownloadProfile = "k4ieezuu667mzjxuyhmz://fc9m8wqll/62fqv";
        [Translatable]
        public string ProfilePublic = "t96800y8l0ch09o4 dxwxbmt/cszu7wim8vo4uq adbqtc6 tfpsa9";
        [Translatable]
        public string ProfilePrivate = " qc7xmn3gi1kc/l4f9suc7d v8osq0dzk";
        [Translatable]
        public string WasChanged = "xuc4n fn bz 10ntg0dmcw sr ki7/ 3y30iov03hat";
        /// <summary>
        /// A new entry added to this list should follow the same pattern: a public string field
        /// marked with the Translatable attribute and given a literal as its starting value. That
        /// keeps the rule that the class and each of its string fields carry the attribute. Because
        /// the shared instance is created from these initializers, a new field's value appears on
        /// Default and on every later instance without any other change.
        /// </summary>
        [Translatable]
        public string RefreshChartQuery = "wthta81x296a0c rz0c9y 6gidxggnq0atil7pdy4p6uiwb45 r9wg mpwsw3t 4s 3eo uxihixsj /xbiazdzauudin1jiobm9obw4mz3concfsx85cmgqou9gi0qca83yt585p3iz5scb7tzw3f8g9p7i";
    }
}
