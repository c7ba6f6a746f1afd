namespace DrabeTia.Client.Resources.Properties {
    public partial class Resources {
      
        public static string str12225 {
            get {
                return ResourceManager.GetString("str12225", resourceCulture);
            }
        }
        
        public static string str12226 {
            get {
                return ResourceManager.GetString("str12226", resourceCulture);
            }
        }
        
        public static string str12227 {
            get {
                return ResourceManager.GetString("str12227", resourceCulture);
            }
        }
        
        public static string str12228 {
            get {
                return ResourceManager.GetString("str12228", resourceCulture);
            }
        }
        
        public static string str12229 {
            get {
                return ResourceManager.GetString("str12229", resourceCulture);
            }
        }
        
        public static string str12230 {
            get {
                return ResourceManager.GetString("str12230", resourceCulture);
            }
        }
        
        public static string str12231 {
            get {
                return ResourceManager.GetString("str12231", resourceCulture);
            }
        }
        
        public static string str12232 {
            get {
                return ResourceManager.GetString("str12232", resourceCulture);
            }
        }
        
        public static string str12233 {
            get {
                return ResourceManager.GetString("str12233", resourceCulture);
            }
        }
        
        public static string str12234 {
            get {
                return ResourceManager.GetString("str12234", resourceCulture);
            }
        }
        
        public static string str12235 {
            get {
                return ResourceManager.GetString("str12235", resourceCulture);
            }
        }
        
        public static string str12236 {
            get {
                return ResourceManager.GetString("str12236", resourceCulture);
            }
        }
        
        public static string str12237 {
            get {
                return ResourceManager.GetString("str12237", resourceCulture);
            }
        }
        
        public static string str12238 {
            get {
                return ResourceManager.GetString("str12238", resourceCulture);
            }
        }
        
        public static string str12239 {
            get {
                return ResourceManager.GetString("str12239", resourceCulture);
            }
        }
        
        public static string str12240 {
            get {
                return ResourceManager.GetString("str12240", resourceCulture);
            }
        }
        
        public static string str12241 {
            get {
                return ResourceManager.GetString("str12241", resourceCulture);
            }
        }
        
        public static string str12242 {
            get {
                return ResourceManager.GetString("str12242", resourceCulture);
            }
        }
        
        public static string str12243 {
            get {
                return ResourceManager.GetString("str12243", resourceCulture);
            }
        }
        
        public static string str12244 {
            get {
                return ResourceManager.GetString("str12244", resourceCulture);
            }
        }
        
        public static string str12245 {
            get {
                return ResourceManager.GetString("str12245", resourceCulture);
            }
        }
        
        public static string str12246 {
            get {
                return ResourceManager.GetString("str12246", resourceCulture);
            }
        }
        
        public static string str12247 {
            get {
                return ResourceManager.GetString("str12247", resourceCulture);
            }
        }
        
        public static string str12248 {
            get {
                return ResourceManager.GetString("str12248", resourceCulture);
            }
        }
        
        public static string str12249 {
            get {
                return ResourceManager.GetString("str12249", resourceCulture);
            }
        }
        
        public static string str12250 {
            get {
                return ResourceManager.GetString("str12250", resourceCulture);
            }
        }
        
        public static string str12251 {
            get {
                return ResourceManager.GetString("str12251", resourceCulture);
            }
        }
        
        public static string str12252 {
            get {
                return ResourceManager.GetString("str12252", resourceCulture);
            }
        }
        
        public static string str12253 {
            get {
                return ResourceManager.GetString("str12253", resourceCulture);
            }
        }
        
        public static string str12254 {
            get {
                return ResourceManager.GetString("str12254", resourceCulture);
            }
        }
        
        public static string str12255 {
            get {
                return ResourceManager.GetString("str12255", resourceCulture);
            }
        }
        
        public static string str12256 {
            get {
                return ResourceManager.GetString("str12256", resourceCulture);
            }
        }
        
        public static string str12257 {
            get {
                return ResourceManager.GetString("str12257", resourceCulture);
            }
        }
        
        public static string str12258 {
            get {
                return ResourceManager.GetString("str12258", resourceCulture);
            }
        }
        
        public static string str12259 {
            get {
                return ResourceManager.GetString("str12259", resourceCulture);
            }
        }
        
        public static string str12260 {
            get {
                return ResourceManager.GetString("str12260", resourceCulture);
            }
        }
        
        public static string str12261 {
            get {
                return ResourceManager.GetString("str12261", resourceCulture);
            }
        }
        
        public static string str12262 {
            get {
                return ResourceManager.GetString("str12262", resourceCulture);
            }
        }
        
        public static string str12263 {
            get {
                return ResourceManager.GetString("str12263", resourceCulture);
            }
        }
        
        public static string str12264 {
            get {
                return ResourceManager.GetString("str12264", resourceCulture);
            }
        }
        
        public static string str12265 {
            get {
                return ResourceManager.GetString("str12265", resourceCulture);
            }
        }
        
        public static string str12266 {
            get {
                return ResourceManager.GetString("str12266", resourceCulture);
            }
        }
        
        public static string str12267 {
            get {
                return ResourceManager.GetString("str12267", resourceCulture);
            }
        }
        
        public static string str12268 {
            get {
                return ResourceManager.GetString("str12268", resourceCulture);
            }
        }
        
        public static string str12269 {
            get {
                return ResourceManager.GetString("str12269", resourceCulture);
            }
        }
        
        public static string str12270 {
            get {
                return ResourceManager.GetString("str12270", resourceCulture);
            }
        }
        
        public static string str12271 {
            get {
                return ResourceManager.GetString("str12271", resourceCulture);
            }
        }
        
        public static string str12272 {
            get {
                return ResourceManager.GetString("str12272", resourceCulture);
            }
        }
        
        public static string str12273 {
            get {
                return ResourceManager.GetString("str12273", resourceCulture);
            }
        }
        
        public static string str12274 {
            get {
                return ResourceManager.GetString("str12274", resourceCulture);
            }
        }
        
        public static string str12275 {
            get {
                return ResourceManager.GetString("str12275", resourceCulture);
            }
        }
        
        public static string str12276 {
            get {
                return ResourceManager.GetString("str12276", resourceCulture);
            }
        }
        
        public static string str12277 {
            get {
                return ResourceManager.GetString("str12277", resourceCulture);
            }
        }
        
        public static string str12278 {
            get {
                return ResourceManager.GetString("str12278", resourceCulture);
            }
        }
        
        public static string str12279 {
            get {
                return ResourceManager.GetString("str12279", resourceCulture);
            }
        }
        
        public static string str12280 {
            get {
                return ResourceManager.GetString("str12280", resourceCulture);
            }
        }
        
        public static string str12281 {
            get {
                return ResourceManager.GetString("str12281", resourceCulture);
            }
        }
        
        public static string str12282 {
            get {
                return ResourceManager.GetString("str12282", resourceCulture);
            }
        }
        
        public static string str12283 {
            get {
                return ResourceManager.GetString("str12283", resourceCulture);
            }
        }
        
        public static string str12284 {
            get {
                return ResourceManager.GetString("str12284", resourceCulture);
            }
        }
        
        public static string str12285 {
            get {
                return ResourceManager.GetString("str12285", resourceCulture);
            }
        }
        
        public static string str12286 {
            get {
                return ResourceManager.GetString("str12286", resourceCulture);
            }
        }
        
        public static string str12287 {
            get {
                return ResourceManager.GetString("str12287", resourceCulture);
            }
        }
        
        public static string str12288 {
            get {
                return ResourceManager.GetString("str12288", resourceCulture);
            }
        }
        
        public static string str12289 {
            get {
                return ResourceManager.GetString("str12289", resourceCulture);
            }
        }
        
        public static string str12290 {
            get {
                return ResourceManager.GetString("str12290", resourceCulture);
            }
        }
        
        public static string str12291 {
            get {
                return ResourceManager.GetString("str12291", resourceCulture);
            }
        }
        
        public static string str12292 {
            get {
                return ResourceManager.GetString("str12292", resourceCulture);
            }
        }
        
        public static string str123 {
            get {
                return ResourceManager.GetString("str123", resourceCulture);
            }
        }
        
        public static string str124 {
            get {
                return ResourceManager.GetString("str124", resourceCulture);
            }
        }
        
        public static string str12400 {
            get {
                return ResourceManager.GetString("str12400", resourceCulture);
            }
        }
        
        public static string str12401 {
            get {
                return ResourceManager.GetString("str12401", resourceCulture);
            }
        }
        
        public static string str12402 {
            get {
                return ResourceManager.GetString("str12402", resourceCulture);
            }
        }
        
        public static string str12403 {
            get {
                return ResourceManager.GetString("str12403", resourceCulture);
            }
        }
        
        public static string str12404 {
            get {
                return ResourceManager.GetString("str12404", resourceCulture);
            }
        }
        
        public static string str12405 {
            get {
                return ResourceManager.GetString("str12405", resourceCulture);
            }
        }
        
        public static string str12406 {
            get {
                return ResourceManager.GetString("str12406", resourceCulture);
            }
        }
        
        public static string str12407 {
            get {
                return ResourceManager.GetString("str12407", resourceCulture);
            }
        }
        
        public static string str12408 {
            get {
                return ResourceManager.GetString("str12408", resourceCulture);
            }
        }
        
        public static string str12409 {
            get {
                return ResourceManager.GetString("str12409", resourceCulture);
            }
        }
        
        public static string str12410 {
            get {
                return ResourceManager.GetString("str12410", resourceCulture);
            }
        }
        
        public static string str12411 {
            get {
                return ResourceManager.GetString("str12411", resourceCulture);
            }
        }
        
        public static string str12412 {
            get {
                return ResourceManager.GetString("str12412", resourceCulture);
            }
        }
        
        public static string str12413 {
            get {
                return ResourceManager.GetString("str12413", resourceCulture);
            }
        }
        
        public static string str12414 {
            get {
                return ResourceManager.GetString("str12414", resourceCulture);
            }
        }
        
        public static string str12415 {
            get {
                return ResourceManager.GetString("str12415", resourceCulture);
            }
        }
        
        public static string str12416 {
            get {
                return ResourceManager.GetString("str12416", resourceCulture);
            }
        }
        
        public static string str12417 {
            get {
                return ResourceManager.GetString("str12417", resourceCulture);
            }
        }
        
        public static string str125 {
            get {
                return ResourceManager.GetString("str125", resourceCulture);
            }
        }
        
        public static string str12500 {
            get {
                return ResourceManager.GetString("str12500", resourceCulture);
            }
        }
        
        public static string str12501 {
            get {
                return ResourceManager.GetString("str12501", resourceCulture);
            }
        }
        
        public static string str12502 {
            get {
                return ResourceManager.GetString("str12502", resourceCulture);
            }
        }
        
        public static string str12503 {
            get {
                return ResourceManager.GetString("str12503", resourceCulture);
            }
        }
        
        public static string str12504 {
            get {
                return ResourceManager.GetString("str12504", resourceCulture);
            }
        }
        
        public static string str12505 {
            get {
                return ResourceManager.GetString("str12505", resourceCulture);
            }
        }
        
        public static string str12506 {
            get {
                return ResourceManager.GetString("str12506", resourceCulture);
            }
        }
        
        public static string str12507 {
            get {
                return ResourceManager.GetString("str12507", resourceCulture);
            }
        }
        
        public static string str12508 {
            get {
                return ResourceManager.GetString("str12508", resourceCulture);
            }
        }
        
        public static string str12509 {
            get {
                return ResourceManager.GetString("str12509", resourceCulture);
            }
        }
        
        public static string str12510 {
            get {
                return ResourceManager.GetString("str12510", resourceCulture);
            }
        }
        
        public static string str12511 {
            get {
                return ResourceManager.GetString("str12511", resourceCulture);
            }
        }
        
        public static string str12512 {
            get {
                return ResourceManager.GetString("str12512", resourceCulture);
            }
        }
        
        public static string str12513 {
            get {
                return ResourceManager.GetString("str12513", resourceCulture);
            }
        }
        
        public static string str12514 {
            get {
                return ResourceManager.GetString("str12514", resourceCulture);
            }
        }
        
        public static string str12515 {
            get {
                return ResourceManager.GetString("str12515", resourceCulture);
            }
        }
        
        public static string str12516 {
            get {
                return ResourceManager.GetString("str12516", resourceCulture);
            }
        }
        
        public static string str12517 {
            get {
                return ResourceManager.GetString("str12517", resourceCulture);
            }
        }
        
        public static string str12518 {
            get {
                return ResourceManager.GetString("str12518", resourceCulture);
            }
        }
        
        public static string str12519 {
            get {
                return ResourceManager.GetString("str12519", resourceCulture);
            }
        }
        
        public static string str12520 {
            get {
                return ResourceManager.GetString("str12520", resourceCulture);
            }
        }
        
        public static string str12521 {
            get {
                return ResourceManager.GetString("str12521", resourceCulture);
            }
        }
        
        public static string str12522 {
            get {
                return ResourceManager.GetString("str12522", resourceCulture);
            }
        }
        
        public static string str12523 {
            get {
                return ResourceManager.GetString("str12523", resourceCulture);
            }
        }
        
        public static string str12524 {
            get {
                return ResourceManager.GetString("str12524", resourceCulture);
            }
        }
        
        public static string str12525 {
            get {
                return ResourceManager.GetString("str12525", resourceCulture);
            }
        }
        
        public static string str12526 {
            get {
                return ResourceManager.GetString("str12526", resourceCulture);
            }
        }
        
        public static string str12527 {
            get {
                return ResourceManager.GetString("str12527", resourceCulture);
            }
        }
        
        public static string str12528 {
            get {
                return ResourceManager.GetString("str12528", resourceCulture);
            }
        }
        
        public static string str12529 {
            get {
                return ResourceManager.GetString("str12529", resourceCulture);
            }
        }
        
        public static string str12530 {
            get {
                return ResourceManager.GetString("str12530", resourceCulture);
            }
        }
        
        public static string str12531 {
            get {
                return ResourceManager.GetString("str12531", resourceCulture);
            }
        }
        
        public static string str12532 {
            get {
                return ResourceManager.GetString("str12532", resourceCulture);
            }
        }
        
        public static string str12533 {
            get {
                return ResourceManager.GetString("str12533", resourceCulture);
            }
        }
        
        public static string str12534 {
            get {
                return ResourceManager.GetString("str12534", resourceCulture);
            }
        }
        
        public static string str12535 {
            get {
                return ResourceManager.GetString("str12535", resourceCulture);
            }
        }
        
        public static string str12536 {
            get {
                return ResourceManager.GetString("str12536", resourceCulture);
            }
        }
        
        public static string str12537 {
            get {
                return ResourceManager.GetString("str12537", resourceCulture);
            }
        }
        
        public static string str12538 {
            get {
                return ResourceManager.GetString("str12538", resourceCulture);
            }
        }
        
        public static string str12539 {
            get {
                return ResourceManager.GetString("str12539", resourceCulture);
            }
        }
        
        public static string str12540 {
            get {
                return ResourceManager.GetString("str12540", resourceCulture);
            }
        }
        
        public static string str12541 {
            get {
                return ResourceManager.GetString("str12541", resourceCulture);
            }
        }
        
        public static string str12542 {
            get {
                return ResourceManager.GetString("str12542", resourceCulture);
            }
        }
        
        public static string str12543 {
            get {
                return ResourceManager.GetString("str12543", resourceCulture);
            }
        }
        
        public static string str12544 {
            get {
                return ResourceManager.GetString("str12544", resourceCulture);
            }
        }
        
        public static string str126 {
            get {
                return ResourceManager.GetString("str126", resourceCulture);
            }
        }
        
        public static string str12600 {
            get {
                return ResourceManager.GetString("str12600", resourceCulture);
            }
        }
        
        public static string str12601 {
            get {
                return ResourceManager.GetString("str12601", resourceCulture);
            }
        }
        
        public static string str12602 {
            get {
                return ResourceManager.GetString("str12602", resourceCulture);
            }
        }
        
        public static string str12603 {
            get {
                return ResourceManager.GetString("str12603", resourceCulture);
            }
        }
        
        public static string str12604 {
            get {
                return ResourceManager.GetString("str12604", resourceCulture);
            }
        }
        
        public static string str12605 {
            get {
                return ResourceManager.GetString("str12605", resourceCulture);
            }
        }
        
        public static string str12606 {
            get {
                return ResourceManager.GetString("str12606", resourceCulture);
            }
        }
        
        public static string str12607 {
            get {
                return ResourceManager.GetString("str12607", resourceCulture);
            }
        }
        
        public static string str12608 {
            get {
                return ResourceManager.GetString("str12608", resourceCulture);
            }
        }
        
        public static string str12609 {
            get {
                return ResourceManager.GetString("str12609", resourceCulture);
            }
        }
        
        public static string str12610 {
            get {
                return ResourceManager.GetString("str12610", resourceCulture);
            }
        }
        
        public static string str127 {
            get {
                return ResourceManager.GetString("str127", resourceCulture);
            }
        }
        
        public static string str12700 {
            get {
                return ResourceManager.GetString("str12700", resourceCulture);
            }
        }
        
        public static string str12701 {
            get {
                return ResourceManager.GetString("str12701", resourceCulture);
            }
        }
        
        public static string str12702 {
            get {
                return ResourceManager.GetString("str12702", resourceCulture);
            }
        }
        
        public static string str12703 {
            get {
                return ResourceManager.GetString("str12703", resourceCulture);
            }
        }
        
        public static string str12704 {
            get {
                return ResourceManager.GetString("str12704", resourceCulture);
            }
        }
        
        public static string str12705 {
            get {
                return ResourceManager.GetString("str12705", resourceCulture);
            }
        }
        
        public static string str12706 {
            get {
                return ResourceManager.GetString("str12706", resourceCulture);
            }
        }
        
        public static string str12707 {
            get {
                return ResourceManager.GetString("str12707", resourceCulture);
            }
        }
        
        public static string str12708 {
            get {
                return ResourceManager.GetString("str12708", resourceCulture);
            }
        }
        
        public static string str12709 {
            get {
                return ResourceManager.GetString("str12709", resourceCulture);
            }
        }
        
        public static string str12710 {
            get {
                return ResourceManager.GetString("str12710", resourceCulture);
            }
        }
        
        public static string str12711 {
            get {
                return ResourceManager.GetString("str12711", resourceCulture);
            }
        }
        
        public static string str12712 {
            get {
                return ResourceManager.GetString("str12712", resourceCulture);
            }
        }
        
        public static string str12713 {
            get {
                return ResourceManager.GetString("str12713", resourceCulture);
            }
        }
        
        public static string str12714 {
            get {
                return ResourceManager.GetString("str12714", resourceCulture);
            }
        }
        
        public static string str12715 {
            get {
                return ResourceManager.GetString("str12715", resourceCulture);
            }
        }
        
        public static string str12716 {
            get {
                return ResourceManager.GetString("str12716", resourceCulture);
            }
        }
        
        public static string str12717 {
            get {
                return ResourceManager.GetString("str12717", resourceCulture);
            }
        }
        
        public static string str12718 {
            get {
                return ResourceManager.GetString("str12718", resourceCulture);
            }
        }
        
        public static string str12719 {
            get {
                return ResourceManager.GetString("str12719", resourceCulture);
            }
        }
        
        public static string str12720 {
            get {
                return ResourceManager.GetString("str12720", resourceCulture);
            }
        }
        
        public static string str12721 {
            get {
                return ResourceManager.GetString("str12721", resourceCulture);
            }
        }
        
        public static string str12722 {
            get {
                return ResourceManager.GetString("str12722", resourceCulture);
            }
        }
        
        public static string str12723 {
            get {
                return ResourceManager.GetString("str12723", resourceCulture);
            }
        }
        
        public static string str12724 {
            get {
                return ResourceManager.GetString("str12724", resourceCulture);
            }
        }
        
        public static string str12725 {
            get {
                return ResourceManager.GetString("str12725", resourceCulture);
            }
        }
        
        public static string str12726 {
            get {
                return ResourceManager.GetString("str12726", resourceCulture);
            }
        }
        
        public static string str12727 {
            get {
                return ResourceManager.GetString("str12727", resourceCulture);
            }
        }
        
        public static string str12728 {
            get {
                return ResourceManager.GetString("str12728", resourceCulture);
            }
        }
        
        public static string str12729 {
            get {
                return ResourceManager.GetString("str12729", resourceCulture);
            }
        }
        
        public static string str128 {
            get {
                return ResourceManager.GetString("str128", resourceCulture);
            }
        }
        
        public static string str129 {
            get {
                return ResourceManager.GetString("str129", resourceCulture);
            }
        }
        
        public static string str130 {
            get {
                return ResourceManager.GetString("str130", resourceCulture);
            }
        }
        
        public static string str1300 {
            get {
                return ResourceManager.GetString("str1300", resourceCulture);
            }
        }
        
        public static string str13000 {
            get {
                return ResourceManager.GetString("str13000", resourceCulture);
            }
        }
        
        public static string str13001 {
            get {
                return ResourceManager.GetString("str13001", resourceCulture);
            }
        }
        
        public static string str13002 {
            get {
                return ResourceManager.GetString("str13002", resourceCulture);
            }
        }
        
        public static string str13003 {
            get {
                return ResourceManager.GetString("str13003", resourceCulture);
            }
        }
        
        public static string str13004 {
            get {
                return ResourceManager.GetString("str13004", resourceCulture);
            }
        }
        
        public static string str13005 {
            get {
                return ResourceManager.GetString("str13005", resourceCulture);
            }
        }
        
        public static string str13006 {
            get {
                return ResourceManager.GetString("str13006", resourceCulture);
            }
        }
        
        public static string str13007 {
            get {
                return ResourceManager.GetString("str13007", resourceCulture);
            }
        }
        
        public static string str13008 {
            get {
                return ResourceManager.GetString("str13008", resourceCulture);
            }
        }
        
        public static string str13009 {
            get {
                return ResourceManager.GetString("str13009", resourceCulture);
            }
        }
        
        public static string str1301 {
            get {
                return ResourceManager.GetString("str1301", resourceCulture);
            }
        }
        
        public static string str13010 {
            get {
                return ResourceManager.GetString("str13010", resourceCulture);
            }
        }
        
        public static string str13011 {
            get {
                return ResourceManager.GetString("str13011", resourceCulture);
            }
        }
        
        public static string str13012 {
            get {
                return ResourceManager.GetString("str13012", resourceCulture);
            }
        }
        
        public static string str13013 {
            get {
                return ResourceManager.GetString("str13013", resourceCulture);
            }
        }
        
        public static string str13014 {
            get {
                return ResourceManager.GetString("str13014", resourceCulture);
            }
        }
        
        public static string str13015 {
            get {
                return ResourceManager.GetString("str13015", resourceCulture);
            }
        }
        
        public static string str13016 {
            get {
                return ResourceManager.GetString("str13016", resourceCulture);
            }
        }
        
        public static string str13017 {
            get {
                return ResourceManager.GetString("str13017", resourceCulture);
            }
        }
        
        public static string str13018 {
            get {
                return ResourceManager.GetString("str13018", resourceCulture);
            }
        }
        
        public static string str13019 {
            get {
                return ResourceManager.GetString("str13019", resourceCulture);
            }
        }
        
        public static string str1302 {
            get {
                return ResourceManager.GetString("str1302", resourceCulture);
            }
        }
        
        public static string str13020 {
            get {
                return ResourceManager.GetString("str13020", resourceCulture);
            }
        }
        
        public static string str13021 {
            get {
                return ResourceManager.GetString("str13021", resourceCulture);
            }
        }
        
        public static string str13022 {
            get {
                return ResourceManager.GetString("str13022", resourceCulture);
            }
        }
        
        public static string str13023 {
            get {
                return ResourceManager.GetString("str13023", resourceCulture);
            }
        }
        
        public static string str13024 {
            get {
                return ResourceManager.GetString("str13024", resourceCulture);
            }
        }
        
        public static string str13025 {
            get {
                return ResourceManager.GetString("str13025", resourceCulture);
            }
        }
        
        public static string str13026 {
            get {
                return ResourceManager.GetString("str13026", resourceCulture);
            }
        }
        
        public static string str13027 {
            get {
                return ResourceManager.GetString("str13027", resourceCulture);
            }
        }
        
        public static string str13028 {
            get {
                return ResourceManager.GetString("str13028", resourceCulture);
            }
        }
        
        public static string str13029 {
            get {
                return ResourceManager.GetString("str13029", resourceCulture);
            }
        }
        
        public static string str1303 {
            get {
                return ResourceManager.GetString("str1303", resourceCulture);
            }
        }
        
        public static string str13030 {
            get {
                return ResourceManager.GetString("str13030", resourceCulture);
            }
        }
        
        public static string str13031 {
            get {
                return ResourceManager.GetString("str13031", resourceCulture);
            }
        }
        
        public static string str13032 {
            get {
                return ResourceManager.GetString("str13032", resourceCulture);
            }
        }
        
        public static string str13033 {
            get {
                return ResourceManager.GetString("str13033", resourceCulture);
            }
        }
        
        public static string str13034 {
            get {
                return ResourceManager.GetString("str13034", resourceCulture);
            }
        }
        
        public static string str13035 {
            get {
                return ResourceManager.GetString("str13035", resourceCulture);
            }
        }
        
        public static string str13036 {
            get {
                return ResourceManager.GetString("str13036", resourceCulture);
            }
        }
        
        public static string str13037 {
            get {
                return ResourceManager.GetString("str13037", resourceCulture);
            }
        }
        
        public static string str13038 {
            get {
                return ResourceManager.GetString("str13038", resourceCulture);
            }
        }
        
        public static string str13039 {
            get {
                return ResourceManager.GetString("str13039", resourceCulture);
            }
        }
        
        public static string str1304 {
            get {
                return ResourceManager.GetString("str1304", resourceCulture);
            }
        }
        
        public static string str13040 {
            get {
                return ResourceManager.GetString("str13040", resourceCulture);
            }
        }
        
        public static string str13041 {
            get {
                return ResourceManager.GetString("str13041", resourceCulture);
            }
        }
        
        public static string str13042 {
            get {
                return ResourceManager.GetString("str13042", resourceCulture);
            }
        }
        
        public static string str13043 {
            get {
                return ResourceManager.GetString("str13043", resourceCulture);
            }
        }
        
        public static string str13044 {
            get {
                return ResourceManager.GetString("str13044", resourceCulture);
            }
        }
        
        public static string str13045 {
            get {
                return ResourceManager.GetString("str13045", resourceCulture);
            }
        }
        
        public static string str13046 {
            get {
                return ResourceManager.GetString("str13046", resourceCulture);
            }
        }
        
        public static string str13047 {
            get {
                return ResourceManager.GetString("str13047", resourceCulture);
            }
        }
        
        public static string str13048 {
            get {
                return ResourceManager.GetString("str13048", resourceCulture);
            }
        }
        
        public static string str13049 {
            get {
                return ResourceManager.GetString("str13049", resourceCulture);
            }
        }
        
        public static string str1305 {
            get {
                return ResourceManager.GetString("str1305", resourceCulture);
            }
        }
        
        public static string str13050 {
            get {
                return ResourceManager.GetString("str13050", resourceCulture);
            }
        }
        
        public static string str13051 {
            get {
                return ResourceManager.GetString("str13051", resourceCulture);
            }
        }
        
        public static string str13052 {
            get {
                return ResourceManager.GetString("str13052", resourceCulture);
            }
        }
        
        public static string str1306 {
            get {
                return ResourceManager.GetString("str1306", resourceCulture);
            }
        }
        
        public static string str1307 {
            get {
                return ResourceManager.GetString("str1307", resourceCulture);
            }
        }
        
        public static string str1308 {
            get {
                return ResourceManager.GetString("str1308", resourceCulture);
            }
        }
        
        public static string str1309 {
            get {
                return ResourceManager.GetString("str1309", resourceCulture);
            }
        }
        
        public static string str131 {
            get {
                return ResourceManager.GetString("str131", resourceCulture);
            }
        }
        
        public static string str1310 {
            get {
                return ResourceManager.GetString("str1310", resourceCulture);
            }
        }
        
        public static string str1311 {
            get {
                return ResourceManager.GetString("str1311", resourceCulture);
            }
        }
        
        public static string str1312 {
            get {
                return ResourceManager.GetString("str1312", resourceCulture);
            }
        }
        
        public static string str1313 {
            get {
                return ResourceManager.GetString("str1313", resourceCulture);
            }
        }
        
        public static string str1314 {
            get {
                return ResourceManager.GetString("str1314", resourceCulture);
            }
        }
        
        public static string str1315 {
            get {
                return ResourceManager.GetString("str1315", resourceCulture);
            }
        }
        
        public static string str1316 {
            get {
                return ResourceManager.GetString("str1316", resourceCulture);
            }
        }
        
        public static string str1317 {
            get {
                return ResourceManager.GetString("str1317", resourceCulture);
            }
        }
        
        public static string str1318 {
            get {
                return ResourceManager.GetString("str1318", resourceCulture);
            }
        }
        
        public static string str1319 {
            get {
                return ResourceManager.GetString("str1319", resourceCulture);
            }
        }
        
        public static string str132 {
            get {
                return ResourceManager.GetString("str132", resourceCulture);
            }
        }
        
        public static string str1320 {
            get {
                return ResourceManager.GetString("str1320", resourceCulture);
            }
        }
        
        public static string str1321 {
            get {
                return ResourceManager.GetString("str1321", resourceCulture);
            }
        }
        
        public static string str1322 {
            get {
                return ResourceManager.GetString("str1322", resourceCulture);
            }
        }
        
        public static string str1323 {
            get {
                return ResourceManager.GetString("str1323", resourceCulture);
            }
        }
        
        public static string str1324 {
            get {
                return ResourceManager.GetString("str1324", resourceCulture);
            }
        }
        
        public static string str1325 {
            get {
                return ResourceManager.GetString("str1325", resourceCulture);
            }
        }
        
        public static string str1326 {
            get {
                return ResourceManager.GetString("str1326", resourceCulture);
            }
        }
        
        public static string str1327 {
            get {
                return ResourceManager.GetString("str1327", resourceCulture);
            }
        }
        
        public static string str1328 {
            get {
                return ResourceManager.GetString("str1328", resourceCulture);
            }
        }
        
        public static string str1329 {
            get {
                return ResourceManager.GetString("str1329", resourceCulture);
            }
        }
        
        public static string str133 {
            get {
                return ResourceManager.GetString("str133", resourceCulture);
            }
        }
        
        public static string str1330 {
            get {
                return ResourceManager.GetString("str1330", resourceCulture);
            }
        }
        
        public static string str1331 {
            get {
                return ResourceManager.GetString("str1331", resourceCulture);
            }
        }
        
        public static string str1332 {
            get {
                return ResourceManager.GetString("str1332", resourceCulture);
            }
        }
        
        public static string str1333 {
            get {
                return ResourceManager.GetString("str1333", resourceCulture);
            }
        }
        
        public static string str1334 {
            get {
                return ResourceManager.GetString("str1334", resourceCulture);
            }
        }
        
        public static string str1335 {
            get {
                return ResourceManager.GetString("str1335", resourceCulture);
            }
        }
        
        public static string str1336 {
            get {
                return ResourceManager.GetString("str1336", resourceCulture);
            }
        }
        
        public static string str1337 {
            get {
                return ResourceManager.GetString("str1337", resourceCulture);
            }
        }
        
        public static string str1338 {
            get {
                return ResourceManager.GetString("str1338", resourceCulture);
            }
        }
        
        public static string str1339 {
            get {
                return ResourceManager.GetString("str1339", resourceCulture);
            }
        }
        
        public static string str134 {
            get {
                return ResourceManager.GetString("str134", resourceCulture);
            }
        }
        
        public static string str1340 {
            get {
                return ResourceManager.GetString("str1340", resourceCulture);
            }
        }
        
        public static string str1341 {
            get {
                return ResourceManager.GetString("str1341", resourceCulture);
            }
        }
        
        public static string str1342 {
            get {
                return ResourceManager.GetString("str1342", resourceCulture);
            }
        }
        
        public static string str1343 {
            get {
                return ResourceManager.GetString("str1343", resourceCulture);
            }
        }
        
        public static string str1344 {
            get {
                return ResourceManager.GetString("str1344", resourceCulture);
            }
        }
        
        public static string str1345 {
            get {
                return ResourceManager.GetString("str1345", resourceCulture);
            }
        }
        
        public static string str1346 {
            get {
                return ResourceManager.GetString("str1346", resourceCulture);
            }
        }
        
        public static string str1347 {
            get {
                return ResourceManager.GetString("str1347", resourceCulture);
            }
        }
        
        public static string str1348 {
            get {
                return ResourceManager.GetString("str1348", resourceCulture);
            }
        }
        
        public static string str1349 {
            get {
                return ResourceManager.GetString("str1349", resourceCulture);
            }
        }
        
        public static string str135 {
            get {
                return ResourceManager.GetString("str135", resourceCulture);
            }
        }
        
        public static string str1350 {
            get {
                return ResourceManager.GetString("str1350", resourceCulture);
            }
        }
        
        public static string str1351 {
            get {
                return ResourceManager.GetString("str1351", resourceCulture);
            }
        }
        
        public static string str1352 {
            get {
                return ResourceManager.GetString("str1352", resourceCulture);
            }
        }
        
        public static string str1353 {
            get {
                return ResourceManager.GetString("str1353", resourceCulture);
            }
        }
    }
}
