namespace DrabeTia.Client.Resources.Properties {
    public partial class Resources {

        public static string str1809 {
            get {
                return ResourceManager.GetString("str1809", resourceCulture);
            }
        }

        public static string str181 {
            get {
                return ResourceManager.GetString("str181", resourceCulture);
            }
        }

        public static string str1810 {
            get {
                return ResourceManager.GetString("str1810", resourceCulture);
            }
        }

        public static string str1811 {
            get {
                return ResourceManager.GetString("str1811", resourceCulture);
            }
        }

        public static string str182 {
            get {
                return ResourceManager.GetString("str182", resourceCulture);
            }
        }

        public static string str183 {
            get {
                return ResourceManager.GetString("str183", resourceCulture);
            }
        }

        public static string str184 {
            get {
                return ResourceManager.GetString("str184", resourceCulture);
            }
        }

        public static string str185 {
            get {
                return ResourceManager.GetString("str185", resourceCulture);
            }
        }

        public static string str186 {
            get {
                return ResourceManager.GetString("str186", resourceCulture);
            }
        }

        public static string str187 {
            get {
                return ResourceManager.GetString("str187", resourceCulture);
            }
        }

        public static string str188 {
            get {
                return ResourceManager.GetString("str188", resourceCulture);
            }
        }

        public static string str189 {
            get {
                return ResourceManager.GetString("str189", resourceCulture);
            }
        }

        public static string str190 {
            get {
                return ResourceManager.GetString("str190", resourceCulture);
            }
        }

        public static string str1900 {
            get {
                return ResourceManager.GetString("str1900", resourceCulture);
            }
        }

        public static string str1901 {
            get {
                return ResourceManager.GetString("str1901", resourceCulture);
            }
        }

        public static string str1902 {
            get {
                return ResourceManager.GetString("str1902", resourceCulture);
            }
        }

        public static string str1903 {
            get {
                return ResourceManager.GetString("str1903", resourceCulture);
            }
        }

        public static string str1904 {
            get {
                return ResourceManager.GetString("str1904", resourceCulture);
            }
        }

        public static string str1905 {
            get {
                return ResourceManager.GetString("str1905", resourceCulture);
            }
        }

        public static string str1906 {
            get {
                return ResourceManager.GetString("str1906", resourceCulture);
            }
        }

        public static string str1907 {
            get {
                return ResourceManager.GetString("str1907", resourceCulture);
            }
        }

        public static string str1908 {
            get {
                return ResourceManager.GetString("str1908", resourceCulture);
            }
        }

        public static string str1909 {
            get {
                return ResourceManager.GetString("str1909", resourceCulture);
            }
        }

        public static string str191 {
            get {
                return ResourceManager.GetString("str191", resourceCulture);
            }
        }

        public static string str1910 {
            get {
                return ResourceManager.GetString("str1910", resourceCulture);
            }
        }

        public static string str1911 {
            get {
                return ResourceManager.GetString("str1911", resourceCulture);
            }
        }

        public static string str1912 {
            get {
                return ResourceManager.GetString("str1912", resourceCulture);
            }
        }

        public static string str1913 {
            get {
                return ResourceManager.GetString("str1913", resourceCulture);
            }
        }

        public static string str192 {
            get {
                return ResourceManager.GetString("str192", resourceCulture);
            }
        }

        public static string str193 {
            get {
                return ResourceManager.GetString("str193", resourceCulture);
            }
        }

        public static string str194 {
            get {
                return ResourceManager.GetString("str194", resourceCulture);
            }
        }

        public static string str195 {
            get {
                return ResourceManager.GetString("str195", resourceCulture);
            }
        }

        public static string str196 {
            get {
                return ResourceManager.GetString("str196", resourceCulture);
            }
        }

        public static string str197 {
            get {
                return ResourceManager.GetString("str197", resourceCulture);
            }
        }

        public static string str2000 {
            get {
                return ResourceManager.GetString("str2000", resourceCulture);
            }
        }

        public static string str2001 {
            get {
                return ResourceManager.GetString("str2001", resourceCulture);
            }
        }

        public static string str2002 {
            get {
                return ResourceManager.GetString("str2002", resourceCulture);
            }
        }

        public static string str2003 {
            get {
                return ResourceManager.GetString("str2003", resourceCulture);
            }
        }

        public static string str2004 {
            get {
                return ResourceManager.GetString("str2004", resourceCulture);
            }
        }

        public static string str2005 {
            get {
                return ResourceManager.GetString("str2005", resourceCulture);
            }
        }

        public static string str2006 {
            get {
                return ResourceManager.GetString("str2006", resourceCulture);
            }
        }

        public static string str2007 {
            get {
                return ResourceManager.GetString("str2007", resourceCulture);
            }
        }

        public static string str2008 {
            get {
                return ResourceManager.GetString("str2008", resourceCulture);
            }
        }

        public static string str2009 {
            get {
                return ResourceManager.GetString("str2009", resourceCulture);
            }
        }

        public static string str2010 {
            get {
                return ResourceManager.GetString("str2010", resourceCulture);
            }
        }

        public static string str2011 {
            get {
                return ResourceManager.GetString("str2011", resourceCulture);
            }
        }

        public static string str2012 {
            get {
                return ResourceManager.GetString("str2012", resourceCulture);
            }
        }

        public static string str2100 {
            get {
                return ResourceManager.GetString("str2100", resourceCulture);
            }
        }

        public static string str2101 {
            get {
                return ResourceManager.GetString("str2101", resourceCulture);
            }
        }

        public static string str2102 {
            get {
                return ResourceManager.GetString("str2102", resourceCulture);
            }
        }

        public static string str2103 {
            get {
                return ResourceManager.GetString("str2103", resourceCulture);
            }
        }

        public static string str2104 {
            get {
                return ResourceManager.GetString("str2104", resourceCulture);
            }
        }

        public static string str2105 {
            get {
                return ResourceManager.GetString("str2105", resourceCulture);
            }
        }

        public static string str2106 {
            get {
                return ResourceManager.GetString("str2106", resourceCulture);
            }
        }

        public static string str2107 {
            get {
                return ResourceManager.GetString("str2107", resourceCulture);
            }
        }

        public static string str2108 {
            get {
                return ResourceManager.GetString("str2108", resourceCulture);
            }
        }

        public static string str2109 {
            get {
                return ResourceManager.GetString("str2109", resourceCulture);
            }
        }

        public static string str2110 {
            get {
                return ResourceManager.GetString("str2110", resourceCulture);
            }
        }

        public static string str2111 {
            get {
                return ResourceManager.GetString("str2111", resourceCulture);
            }
        }

        public static string str2112 {
            get {
                return ResourceManager.GetString("str2112", resourceCulture);
            }
        }

        public static string str2113 {
            get {
                return ResourceManager.GetString("str2113", resourceCulture);
            }
        }

        public static string str2114 {
            get {
                return ResourceManager.GetString("str2114", resourceCulture);
            }
        }

        public static string str2115 {
            get {
                return ResourceManager.GetString("str2115", resourceCulture);
            }
        }

        public static string str2116 {
            get {
                return ResourceManager.GetString("str2116", resourceCulture);
            }
        }

        public static string str2117 {
            get {
                return ResourceManager.GetString("str2117", resourceCulture);
            }
        }

        public static string str2118 {
            get {
                return ResourceManager.GetString("str2118", resourceCulture);
            }
        }

        public static string str2119 {
            get {
                return ResourceManager.GetString("str2119", resourceCulture);
            }
        }

        public static string str2120 {
            get {
                return ResourceManager.GetString("str2120", resourceCulture);
            }
        }

        public static string str2200 {
            get {
                return ResourceManager.GetString("str2200", resourceCulture);
            }
        }

        public static string str2201 {
            get {
                return ResourceManager.GetString("str2201", resourceCulture);
            }
        }

        public static string str2202 {
            get {
                return ResourceManager.GetString("str2202", resourceCulture);
            }
        }

        public static string str2203 {
            get {
                return ResourceManager.GetString("str2203", resourceCulture);
            }
        }

        public static string str2204 {
            get {
                return ResourceManager.GetString("str2204", resourceCulture);
            }
        }

        public static string str2205 {
            get {
                return ResourceManager.GetString("str2205", resourceCulture);
            }
        }

        public static string str2206 {
            get {
                return ResourceManager.GetString("str2206", resourceCulture);
            }
        }

        public static string str2207 {
            get {
                return ResourceManager.GetString("str2207", resourceCulture);
            }
        }

        public static string str2208 {
            get {
                return ResourceManager.GetString("str2208", resourceCulture);
            }
        }

        public static string str2209 {
            get {
                return ResourceManager.GetString("str2209", resourceCulture);
            }
        }

        public static string str2210 {
            get {
                return ResourceManager.GetString("str2210", resourceCulture);
            }
        }

        public static string str2211 {
            get {
                return ResourceManager.GetString("str2211", resourceCulture);
            }
        }

        public static string str2212 {
            get {
                return ResourceManager.GetString("str2212", resourceCulture);
            }
        }

        public static string str2213 {
            get {
                return ResourceManager.GetString("str2213", resourceCulture);
            }
        }

        public static string str2214 {
            get {
                return ResourceManager.GetString("str2214", resourceCulture);
            }
        }

        public static string str2215 {
            get {
                return ResourceManager.GetString("str2215", resourceCulture);
            }
        }

        public static string str2216 {
            get {
                return ResourceManager.GetString("str2216", resourceCulture);
            }
        }

        public static string str2217 {
            get {
                return ResourceManager.GetString("str2217", resourceCulture);
            }
        }

        public static string str2218 {
            get {
                return ResourceManager.GetString("str2218", resourceCulture);
            }
        }

        public static string str2219 {
            get {
                return ResourceManager.GetString("str2219", resourceCulture);
            }
        }

        public static string str2220 {
            get {
                return ResourceManager.GetString("str2220", resourceCulture);
            }
        }

        public static string str2221 {
            get {
                return ResourceManager.GetString("str2221", resourceCulture);
            }
        }

        public static string str2222 {
            get {
                return ResourceManager.GetString("str2222", resourceCulture);
            }
        }

        public static string str2223 {
            get {
                return ResourceManager.GetString("str2223", resourceCulture);
            }
        }

        public static string str2224 {
            get {
                return ResourceManager.GetString("str2224", resourceCulture);
            }
        }

        public static string str2225 {
            get {
                return ResourceManager.GetString("str2225", resourceCulture);
            }
        }

        public static string str2226 {
            get {
                return ResourceManager.GetString("str2226", resourceCulture);
            }
        }

        public static string str2227 {
            get {
                return ResourceManager.GetString("str2227", resourceCulture);
            }
        }

        public static string str2228 {
            get {
                return ResourceManager.GetString("str2228", resourceCulture);
            }
        }

        public static string str2229 {
            get {
                return ResourceManager.GetString("str2229", resourceCulture);
            }
        }

        public static string str2230 {
            get {
                return ResourceManager.GetString("str2230", resourceCulture);
            }
        }

        public static string str2231 {
            get {
                return ResourceManager.GetString("str2231", resourceCulture);
            }
        }

        public static string str2232 {
            get {
                return ResourceManager.GetString("str2232", resourceCulture);
            }
        }

        public static string str2233 {
            get {
                return ResourceManager.GetString("str2233", resourceCulture);
            }
        }

        public static string str2234 {
            get {
                return ResourceManager.GetString("str2234", resourceCulture);
            }
        }

        public static string str2235 {
            get {
                return ResourceManager.GetString("str2235", resourceCulture);
            }
        }

        public static string str2236 {
            get {
                return ResourceManager.GetString("str2236", resourceCulture);
            }
        }

        public static string str2237 {
            get {
                return ResourceManager.GetString("str2237", resourceCulture);
            }
        }

        public static string str2238 {
            get {
                return ResourceManager.GetString("str2238", resourceCulture);
            }
        }

        public static string str2239 {
            get {
                return ResourceManager.GetString("str2239", resourceCulture);
            }
        }

        public static string str2240 {
            get {
                return ResourceManager.GetString("str2240", resourceCulture);
            }
        }

        public static string str2241 {
            get {
                return ResourceManager.GetString("str2241", resourceCulture);
            }
        }

        public static string str2242 {
            get {
                return ResourceManager.GetString("str2242", resourceCulture);
            }
        }

        public static string str2243 {
            get {
                return ResourceManager.GetString("str2243", resourceCulture);
            }
        }

        public static string str2244 {
            get {
                return ResourceManager.GetString("str2244", resourceCulture);
            }
        }

        public static string str2245 {
            get {
                return ResourceManager.GetString("str2245", resourceCulture);
            }
        }

        public static string str2246 {
            get {
                return ResourceManager.GetString("str2246", resourceCulture);
            }
        }

        public static string str2247 {
            get {
                return ResourceManager.GetString("str2247", resourceCulture);
            }
        }

        public static string str2248 {
            get {
                return ResourceManager.GetString("str2248", resourceCulture);
            }
        }

        public static string str2249 {
            get {
                return ResourceManager.GetString("str2249", resourceCulture);
            }
        }

        public static string str2250 {
            get {
                return ResourceManager.GetString("str2250", resourceCulture);
            }
        }

        public static string str2251 {
            get {
                return ResourceManager.GetString("str2251", resourceCulture);
            }
        }

        public static string str2252 {
            get {
                return ResourceManager.GetString("str2252", resourceCulture);
            }
        }

        public static string str2253 {
            get {
                return ResourceManager.GetString("str2253", resourceCulture);
            }
        }

        public static string str2254 {
            get {
                return ResourceManager.GetString("str2254", resourceCulture);
            }
        }

        public static string str2255 {
            get {
                return ResourceManager.GetString("str2255", resourceCulture);
            }
        }

        public static string str2256 {
            get {
                return ResourceManager.GetString("str2256", resourceCulture);
            }
        }

        public static string str2257 {
            get {
                return ResourceManager.GetString("str2257", resourceCulture);
            }
        }

        public static string str2258 {
            get {
                return ResourceManager.GetString("str2258", resourceCulture);
            }
        }

        public static string str2259 {
            get {
                return ResourceManager.GetString("str2259", resourceCulture);
            }
        }

        public static string str2260 {
            get {
                return ResourceManager.GetString("str2260", resourceCulture);
            }
        }

        public static string str2261 {
            get {
                return ResourceManager.GetString("str2261", resourceCulture);
            }
        }

        public static string str2262 {
            get {
                return ResourceManager.GetString("str2262", resourceCulture);
            }
        }

        public static string str2263 {
            get {
                return ResourceManager.GetString("str2263", resourceCulture);
            }
        }

        public static string str2264 {
            get {
                return ResourceManager.GetString("str2264", resourceCulture);
            }
        }

        public static string str2265 {
            get {
                return ResourceManager.GetString("str2265", resourceCulture);
            }
        }

        public static string str2266 {
            get {
                return ResourceManager.GetString("str2266", resourceCulture);
            }
        }

        public static string str2267 {
            get {
                return ResourceManager.GetString("str2267", resourceCulture);
            }
        }

        public static string str2268 {
            get {
                return ResourceManager.GetString("str2268", resourceCulture);
            }
        }

        public static string str2269 {
            get {
                return ResourceManager.GetString("str2269", resourceCulture);
            }
        }

        public static string str2270 {
            get {
                return ResourceManager.GetString("str2270", resourceCulture);
            }
        }

        public static string str2271 {
            get {
                return ResourceManager.GetString("str2271", resourceCulture);
            }
        }

        public static string str2272 {
            get {
                return ResourceManager.GetString("str2272", resourceCulture);
            }
        }

        public static string str2273 {
            get {
                return ResourceManager.GetString("str2273", resourceCulture);
            }
        }

        public static string str2274 {
            get {
                return ResourceManager.GetString("str2274", resourceCulture);
            }
        }

        public static string str2275 {
            get {
                return ResourceManager.GetString("str2275", resourceCulture);
            }
        }

        public static string str2276 {
            get {
                return ResourceManager.GetString("str2276", resourceCulture);
            }
        }

        public static string str2277 {
            get {
                return ResourceManager.GetString("str2277", resourceCulture);
            }
        }

        public static string str2278 {
            get {
                return ResourceManager.GetString("str2278", resourceCulture);
            }
        }

        public static string str2279 {
            get {
                return ResourceManager.GetString("str2279", resourceCulture);
            }
        }

        public static string str2280 {
            get {
                return ResourceManager.GetString("str2280", resourceCulture);
            }
        }

        public static string str2281 {
            get {
                return ResourceManager.GetString("str2281", resourceCulture);
            }
        }

        public static string str2282 {
            get {
                return ResourceManager.GetString("str2282", resourceCulture);
            }
        }

        public static string str2283 {
            get {
                return ResourceManager.GetString("str2283", resourceCulture);
            }
        }

        public static string str2284 {
            get {
                return ResourceManager.GetString("str2284", resourceCulture);
            }
        }

        public static string str2285 {
            get {
                return ResourceManager.GetString("str2285", resourceCulture);
            }
        }

        public static string str2286 {
            get {
                return ResourceManager.GetString("str2286", resourceCulture);
            }
        }

        public static string str2287 {
            get {
                return ResourceManager.GetString("str2287", resourceCulture);
            }
        }

        public static string str2288 {
            get {
                return ResourceManager.GetString("str2288", resourceCulture);
            }
        }

        public static string str2289 {
            get {
                return ResourceManager.GetString("str2289", resourceCulture);
            }
        }

        public static string str2290 {
            get {
                return ResourceManager.GetString("str2290", resourceCulture);
            }
        }

        public static string str2291 {
            get {
                return ResourceManager.GetString("str2291", resourceCulture);
            }
        }

        public static string str2292 {
            get {
                return ResourceManager.GetString("str2292", resourceCulture);
            }
        }

        public static string str2293 {
            get {
                return ResourceManager.GetString("str2293", resourceCulture);
            }
        }

        public static string str2294 {
            get {
                return ResourceManager.GetString("str2294", resourceCulture);
            }
        }

        public static string str2295 {
            get {
                return ResourceManager.GetString("str2295", resourceCulture);
            }
        }

        public static string str2296 {
            get {
                return ResourceManager.GetString("str2296", resourceCulture);
            }
        }

        public static string str2297 {
            get {
                return ResourceManager.GetString("str2297", resourceCulture);
            }
        }

        public static string str2298 {
            get {
                return ResourceManager.GetString("str2298", resourceCulture);
            }
        }

        public static string str2299 {
            get {
                return ResourceManager.GetString("str2299", resourceCulture);
            }
        }

        public static string str2300 {
            get {
                return ResourceManager.GetString("str2300", resourceCulture);
            }
        }

        public static string str2301 {
            get {
                return ResourceManager.GetString("str2301", resourceCulture);
            }
        }

        public static string str2302 {
            get {
                return ResourceManager.GetString("str2302", resourceCulture);
            }
        }

        public static string str2303 {
            get {
                return ResourceManager.GetString("str2303", resourceCulture);
            }
        }

        public static string str2304 {
            get {
                return ResourceManager.GetString("str2304", resourceCulture);
            }
        }

        public static string str2305 {
            get {
                return ResourceManager.GetString("str2305", resourceCulture);
            }
        }

        public static string str2306 {
            get {
                return ResourceManager.GetString("str2306", resourceCulture);
            }
        }

        public static string str2307 {
            get {
                return ResourceManager.GetString("str2307", resourceCulture);
            }
        }

        public static string str2308 {
            get {
                return ResourceManager.GetString("str2308", resourceCulture);
            }
        }

        public static string str2309 {
            get {
                return ResourceManager.GetString("str2309", resourceCulture);
            }
        }

        public static string str2310 {
            get {
                return ResourceManager.GetString("str2310", resourceCulture);
            }
        }

        public static string str2311 {
            get {
                return ResourceManager.GetString("str2311", resourceCulture);
            }
        }

        public static string str2312 {
            get {
                return ResourceManager.GetString("str2312", resourceCulture);
            }
        }

        public static string str2313 {
            get {
                return ResourceManager.GetString("str2313", resourceCulture);
            }
        }

        public static string str2400 {
            get {
                return ResourceManager.GetString("str2400", resourceCulture);
            }
        }

        public static string str2401 {
            get {
                return ResourceManager.GetString("str2401", resourceCulture);
            }
        }

        public static string str2402 {
            get {
                return ResourceManager.GetString("str2402", resourceCulture);
            }
        }

        public static string str2403 {
            get {
                return ResourceManager.GetString("str2403", resourceCulture);
            }
        }

        public static string str2404 {
            get {
                return ResourceManager.GetString("str2404", resourceCulture);
            }
        }

        public static string str2405 {
            get {
                return ResourceManager.GetString("str2405", resourceCulture);
            }
        }

        public static string str2406 {
            get {
                return ResourceManager.GetString("str2406", resourceCulture);
            }
        }

        public static string str2407 {
            get {
                return ResourceManager.GetString("str2407", resourceCulture);
            }
        }

        public static string str2408 {
            get {
                return ResourceManager.GetString("str2408", resourceCulture);
            }
        }

        public static string str2409 {
            get {
                return ResourceManager.GetString("str2409", resourceCulture);
            }
        }

        public static string str2410 {
            get {
                return ResourceManager.GetString("str2410", resourceCulture);
            }
        }

        public static string str2411 {
            get {
                return ResourceManager.GetString("str2411", resourceCulture);
            }
        }

        public static string str2412 {
            get {
                return ResourceManager.GetString("str2412", resourceCulture);
            }
        }

        public static string str2413 {
            get {
                return ResourceManager.GetString("str2413", resourceCulture);
            }
        }

        public static string str2414 {
            get {
                return ResourceManager.GetString("str2414", resourceCulture);
            }
        }

        public static string str2415 {
            get {
                return ResourceManager.GetString("str2415", resourceCulture);
            }
        }

        public static string str2416 {
            get {
                return ResourceManager.GetString("str2416", resourceCulture);
            }
        }

        public static string str2417 {
            get {
                return ResourceManager.GetString("str2417", resourceCulture);
            }
        }

        public static string str2418 {
            get {
                return ResourceManager.GetString("str2418", resourceCulture);
            }
        }

        public static string str2419 {
            get {
                return ResourceManager.GetString("str2419", resourceCulture);
            }
        }

        public static string str2420 {
            get {
                return ResourceManager.GetString("str2420", resourceCulture);
            }
        }

        public static string str2421 {
            get {
                return ResourceManager.GetString("str2421", resourceCulture);
            }
        }

        public static string str2422 {
            get {
                return ResourceManager.GetString("str2422", resourceCulture);
            }
        }

        public static string str2423 {
            get {
                return ResourceManager.GetString("str2423", resourceCulture);
            }
        }

        public static string str2424 {
            get {
                return ResourceManager.GetString("str2424", resourceCulture);
            }
        }

        public static string str2425 {
            get {
                return ResourceManager.GetString("str2425", resourceCulture);
            }
        }

        public static string str2426 {
            get {
                return ResourceManager.GetString("str2426", resourceCulture);
            }
        }

        public static string str2427 {
            get {
                return ResourceManager.GetString("str2427", resourceCulture);
            }
        }

        public static string str2428 {
            get {
                return ResourceManager.GetString("str2428", resourceCulture);
            }
        }

        public static string str2429 {
            get {
                return ResourceManager.GetString("str2429", resourceCulture);
            }
        }

        public static string str2430 {
            get {
                return ResourceManager.GetString("str2430", resourceCulture);
            }
        }

        public static string str2431 {
            get {
                return ResourceManager.GetString("str2431", resourceCulture);
            }
        }

        public static string str2432 {
            get {
                return ResourceManager.GetString("str2432", resourceCulture);
            }
        }

        public static string str2433 {
            get {
                return ResourceManager.GetString("str2433", resourceCulture);
            }
        }

        public static string str2434 {
            get {
                return ResourceManager.GetString("str2434", resourceCulture);
            }
        }

        public static string str2435 {
            get {
                return ResourceManager.GetString("str2435", resourceCulture);
            }
        }

        public static string str2436 {
            get {
                return ResourceManager.GetString("str2436", resourceCulture);
            }
        }

        public static string str2437 {
            get {
                return ResourceManager.GetString("str2437", resourceCulture);
            }
        }

        public static string str2500 {
            get {
                return ResourceManager.GetString("str2500", resourceCulture);
            }
        }

        public static string str2501 {
            get {
                return ResourceManager.GetString("str2501", resourceCulture);
            }
        }

        public static string str2502 {
            get {
                return ResourceManager.GetString("str2502", resourceCulture);
            }
        }

        public static string str2503 {
            get {
                return ResourceManager.GetString("str2503", resourceCulture);
            }
        }

        public static string str2504 {
            get {
                return ResourceManager.GetString("str2504", resourceCulture);
            }
        }

        public static string str2600 {
            get {
                return ResourceManager.GetString("str2600", resourceCulture);
            }
        }

        public static string str2601 {
            get {
                return ResourceManager.GetString("str2601", resourceCulture);
            }
        }

        public static string str2602 {
            get {
                return ResourceManager.GetString("str2602", resourceCulture);
            }
        }

        public static string str2603 {
            get {
                return ResourceManager.GetString("str2603", resourceCulture);
            }
        }

        public static string str2604 {
            get {
                return ResourceManager.GetString("str2604", resourceCulture);
            }
        }

        public static string str2605 {
            get {
                return ResourceManager.GetString("str2605", resourceCulture);
            }
        }

        public static string str2606 {
            get {
                return ResourceManager.GetString("str2606", resourceCulture);
            }
        }

        public static string str2607 {
            get {
                return ResourceManager.GetString("str2607", resourceCulture);
            }
        }

        public static string str2608 {
            get {
                return ResourceManager.GetString("str2608", resourceCulture);
            }
        }

        public static string str2609 {
            get {
                return ResourceManager.GetString("str2609", resourceCulture);
            }
        }

        public static string str2610 {
            get {
                return ResourceManager.GetString("str2610", resourceCulture);
            }
        }

        public static string str2611 {
            get {
                return ResourceManager.GetString("str2611", resourceCulture);
            }
        }

        public static string str2612 {
            get {
                return ResourceManager.GetString("str2612", resourceCulture);
            }
        }

        public static string str2613 {
            get {
                return ResourceManager.GetString("str2613", resourceCulture);
            }
        }

        public static string str2614 {
            get {
                return ResourceManager.GetString("str2614", resourceCulture);
            }
        }

        public static string str2615 {
            get {
                return ResourceManager.GetString("str2615", resourceCulture);
            }
        }

        public static string str2616 {
            get {
                return ResourceManager.GetString("str2616", resourceCulture);
            }
        }

        public static string str2700 {
            get {
                return ResourceManager.GetString("str2700", resourceCulture);
            }
        }

        public static string str2701 {
            get {
                return ResourceManager.GetString("str2701", resourceCulture);
            }
        }

        public static string str2702 {
            get {
                return ResourceManager.GetString("str2702", resourceCulture);
            }
        }

        public static string str2703 {
            get {
                return ResourceManager.GetString("str2703", resourceCulture);
            }
        }

        public static string str2704 {
            get {
                return ResourceManager.GetString("str2704", resourceCulture);
            }
        }

        public static string str2705 {
            get {
                return ResourceManager.GetString("str2705", resourceCulture);
            }
        }

        public static string str2706 {
            get {
                return ResourceManager.GetString("str2706", resourceCulture);
            }
        }

        public static string str2750 {
            get {
                return ResourceManager.GetString("str2750", resourceCulture);
            }
        }

        public static string str2751 {
            get {
                return ResourceManager.GetString("str2751", resourceCulture);
            }
        }

        public static string str2752 {
            get {
                return ResourceManager.GetString("str2752", resourceCulture);
            }
        }

        public static string str2753 {
            get {
                return ResourceManager.GetString("str2753", resourceCulture);
            }
        }

        public static string str2754 {
            get {
                return ResourceManager.GetString("str2754", resourceCulture);
            }
        }

        public static string str2755 {
            get {
                return ResourceManager.GetString("str2755", resourceCulture);
            }
        }

        public static string str2756 {
            get {
                return ResourceManager.GetString("str2756", resourceCulture);
            }
        }

        public static string str2757 {
            get {
                return ResourceManager.GetString("str2757", resourceCulture);
            }
        }

        public static string str2800 {
            get {
                return ResourceManager.GetString("str2800", resourceCulture);
            }
        }

        public static string str2801 {
            get {
                return ResourceManager.GetString("str2801", resourceCulture);
            }
        }

        public static string str2802 {
            get {
                return ResourceManager.GetString("str2802", resourceCulture);
            }
        }

        public static string str2803 {
            get {
                return ResourceManager.GetString("str2803", resourceCulture);
            }
        }

        public static string str2804 {
            get {
                return ResourceManager.GetString("str2804", resourceCulture);
            }
        }

        public static string str2805 {
            get {
                return ResourceManager.GetString("str2805", resourceCulture);
            }
        }

        public static string str2806 {
            get {
                return ResourceManager.GetString("str2806", resourceCulture);
            }
        }

        public static string str2807 {
            get {
                return ResourceManager.GetString("str2807", resourceCulture);
            }
        }

        public static string str2808 {
            get {
                return ResourceManager.GetString("str2808", resourceCulture);
            }
        }

        public static string str2809 {
            get {
                return ResourceManager.GetString("str2809", resourceCulture);
            }
        }

        public static string str2810 {
            get {
                return ResourceManager.GetString("str2810", resourceCulture);
            }
        }

        public static string str2811 {
            get {
                return ResourceManager.GetString("str2811", resourceCulture);
            }
        }

        public static string str2812 {
            get {
                return ResourceManager.GetString("str2812", resourceCulture);
            }
        }

        public static string str2813 {
            get {
                return ResourceManager.GetString("str2813", resourceCulture);
            }
        }

        public static string str2814 {
            get {
                return ResourceManager.GetString("str2814", resourceCulture);
            }
        }

        public static string str2815 {
            get {
                return ResourceManager.GetString("str2815", resourceCulture);
            }
        }

        public static string str2816 {
            get {
                return ResourceManager.GetString("str2816", resourceCulture);
            }
        }

        public static string str2817 {
            get {
                return ResourceManager.GetString("str2817", resourceCulture);
            }
        }

        public static string str2818 {
            get {
                return ResourceManager.GetString("str2818", resourceCulture);
            }
        }

        public static string str2819 {
            get {
                return ResourceManager.GetString("str2819", resourceCulture);
            }
        }

        public static string str2820 {
            get {
                return ResourceManager.GetString("str2820", resourceCulture);
            }
        }

        public static string str2821 {
            get {
                return ResourceManager.GetString("str2821", resourceCulture);
            }
        }

        public static string str2822 {
            get {
                return ResourceManager.GetString("str2822", resourceCulture);
            }
        }

        public static string str2823 {
            get {
                return ResourceManager.GetString("str2823", resourceCulture);
            }
        }

        public static string str2824 {
            get {
                return ResourceManager.GetString("str2824", resourceCulture);
            }
        }

        public static string str2825 {
            get {
                return ResourceManager.GetString("str2825", resourceCulture);
            }
        }

        public static string str2826 {
            get {
                return ResourceManager.GetString("str2826", resourceCulture);
            }
        }

        public static string str2827 {
            get {
                return ResourceManager.GetString("str2827", resourceCulture);
            }
        }

        public static string str2828 {
            get {
                return ResourceManager.GetString("str2828", resourceCulture);
            }
        }

        public static string str2829 {
            get {
                return ResourceManager.GetString("str2829", resourceCulture);
            }
        }

        public static string str2830 {
            get {
                return ResourceManager.GetString("str2830", resourceCulture);
            }
        }

        public static string str2831 {
            get {
                return ResourceManager.GetString("str2831", resourceCulture);
            }
        }

        public static string str2832 {
            get {
                return ResourceManager.GetString("str2832", resourceCulture);
            }
        }

        public static string str2833 {
            get {
                return ResourceManager.GetString("str2833", resourceCulture);
            }
        }

        public static string str2844 {
            get {
                return ResourceManager.GetString("str2844", resourceCulture);
            }
        }

        public static string str2845 {
            get {
                return ResourceManager.GetString("str2845", resourceCulture);
            }
        }
    }
}
