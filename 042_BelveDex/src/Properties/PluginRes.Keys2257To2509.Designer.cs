namespace BelveDex.Properties {
    
    
    public partial class PluginRes {

        public static string K_2257 {
            get {
                return ResourceManager.GetString("K_2257", resourceCulture);
            }
        }

        public static string K_2258 {
            get {
                return ResourceManager.GetString("K_2258", resourceCulture);
            }
        }

        public static string K_2259 {
            get {
                return ResourceManager.GetString("K_2259", resourceCulture);
            }
        }

        public static string K_226 {
            get {
                return ResourceManager.GetString("K_226", resourceCulture);
            }
        }

        public static string K_2260 {
            get {
                return ResourceManager.GetString("K_2260", resourceCulture);
            }
        }

        public static string K_2261 {
            get {
                return ResourceManager.GetString("K_2261", resourceCulture);
            }
        }

        public static string K_2262 {
            get {
                return ResourceManager.GetString("K_2262", resourceCulture);
            }
        }

        public static string K_2263 {
            get {
                return ResourceManager.GetString("K_2263", resourceCulture);
            }
        }

        public static string K_2264 {
            get {
                return ResourceManager.GetString("K_2264", resourceCulture);
            }
        }

        public static string K_2265 {
            get {
                return ResourceManager.GetString("K_2265", resourceCulture);
            }
        }

        public static string K_2266 {
            get {
                return ResourceManager.GetString("K_2266", resourceCulture);
            }
        }

        public static string K_2267 {
            get {
                return ResourceManager.GetString("K_2267", resourceCulture);
            }
        }

        public static string K_2268 {
            get {
                return ResourceManager.GetString("K_2268", resourceCulture);
            }
        }

        public static string K_2269 {
            get {
                return ResourceManager.GetString("K_2269", resourceCulture);
            }
        }

        public static string K_227 {
            get {
                return ResourceManager.GetString("K_227", resourceCulture);
            }
        }

        public static string K_2270 {
            get {
                return ResourceManager.GetString("K_2270", resourceCulture);
            }
        }

        public static string K_2271 {
            get {
                return ResourceManager.GetString("K_2271", resourceCulture);
            }
        }

        public static string K_2272 {
            get {
                return ResourceManager.GetString("K_2272", resourceCulture);
            }
        }

        public static string K_2273 {
            get {
                return ResourceManager.GetString("K_2273", resourceCulture);
            }
        }

        public static string K_2274 {
            get {
                return ResourceManager.GetString("K_2274", resourceCulture);
            }
        }

        public static string K_2275 {
            get {
                return ResourceManager.GetString("K_2275", resourceCulture);
            }
        }

        public static string K_2276 {
            get {
                return ResourceManager.GetString("K_2276", resourceCulture);
            }
        }

        public static string K_2277 {
            get {
                return ResourceManager.GetString("K_2277", resourceCulture);
            }
        }

        public static string K_2278 {
            get {
                return ResourceManager.GetString("K_2278", resourceCulture);
            }
        }

        public static string K_2279 {
            get {
                return ResourceManager.GetString("K_2279", resourceCulture);
            }
        }

        public static string K_228 {
            get {
                return ResourceManager.GetString("K_228", resourceCulture);
            }
        }

        public static string K_2280 {
            get {
                return ResourceManager.GetString("K_2280", resourceCulture);
            }
        }

        public static string K_2281 {
            get {
                return ResourceManager.GetString("K_2281", resourceCulture);
            }
        }

        public static string K_2282 {
            get {
                return ResourceManager.GetString("K_2282", resourceCulture);
            }
        }

        public static string K_2283 {
            get {
                return ResourceManager.GetString("K_2283", resourceCulture);
            }
        }

        public static string K_2284 {
            get {
                return ResourceManager.GetString("K_2284", resourceCulture);
            }
        }

        public static string K_2285 {
            get {
                return ResourceManager.GetString("K_2285", resourceCulture);
            }
        }

        public static string K_2286 {
            get {
                return ResourceManager.GetString("K_2286", resourceCulture);
            }
        }

        public static string K_2287 {
            get {
                return ResourceManager.GetString("K_2287", resourceCulture);
            }
        }

        public static string K_2288 {
            get {
                return ResourceManager.GetString("K_2288", resourceCulture);
            }
        }

        public static string K_2289 {
            get {
                return ResourceManager.GetString("K_2289", resourceCulture);
            }
        }

        public static string K_229 {
            get {
                return ResourceManager.GetString("K_229", resourceCulture);
            }
        }

        public static string K_2290 {
            get {
                return ResourceManager.GetString("K_2290", resourceCulture);
            }
        }

        public static string K_2291 {
            get {
                return ResourceManager.GetString("K_2291", resourceCulture);
            }
        }

        public static string K_2292 {
            get {
                return ResourceManager.GetString("K_2292", resourceCulture);
            }
        }

        public static string K_2293 {
            get {
                return ResourceManager.GetString("K_2293", resourceCulture);
            }
        }

        public static string K_2294 {
            get {
                return ResourceManager.GetString("K_2294", resourceCulture);
            }
        }

        public static string K_2295 {
            get {
                return ResourceManager.GetString("K_2295", resourceCulture);
            }
        }

        public static string K_2296 {
            get {
                return ResourceManager.GetString("K_2296", resourceCulture);
            }
        }

        public static string K_2297 {
            get {
                return ResourceManager.GetString("K_2297", resourceCulture);
            }
        }

        public static string K_2298 {
            get {
                return ResourceManager.GetString("K_2298", resourceCulture);
            }
        }

        public static string K_2299 {
            get {
                return ResourceManager.GetString("K_2299", resourceCulture);
            }
        }

        public static string K_23 {
            get {
                return ResourceManager.GetString("K_23", resourceCulture);
            }
        }

        public static string K_230 {
            get {
                return ResourceManager.GetString("K_230", resourceCulture);
            }
        }

        public static string K_2300 {
            get {
                return ResourceManager.GetString("K_2300", resourceCulture);
            }
        }

        public static string K_2301 {
            get {
                return ResourceManager.GetString("K_2301", resourceCulture);
            }
        }

        public static string K_2302 {
            get {
                return ResourceManager.GetString("K_2302", resourceCulture);
            }
        }

        public static string K_2303 {
            get {
                return ResourceManager.GetString("K_2303", resourceCulture);
            }
        }

        public static string K_2304 {
            get {
                return ResourceManager.GetString("K_2304", resourceCulture);
            }
        }

        public static string K_2305 {
            get {
                return ResourceManager.GetString("K_2305", resourceCulture);
            }
        }

        public static string K_2306 {
            get {
                return ResourceManager.GetString("K_2306", resourceCulture);
            }
        }

        public static string K_2307 {
            get {
                return ResourceManager.GetString("K_2307", resourceCulture);
            }
        }

        public static string K_2308 {
            get {
                return ResourceManager.GetString("K_2308", resourceCulture);
            }
        }

        public static string K_2309 {
            get {
                return ResourceManager.GetString("K_2309", resourceCulture);
            }
        }

        public static string K_231 {
            get {
                return ResourceManager.GetString("K_231", resourceCulture);
            }
        }

        public static string K_2310 {
            get {
                return ResourceManager.GetString("K_2310", resourceCulture);
            }
        }

        public static string K_2311 {
            get {
                return ResourceManager.GetString("K_2311", resourceCulture);
            }
        }

        public static string K_2312 {
            get {
                return ResourceManager.GetString("K_2312", resourceCulture);
            }
        }

        public static string K_2313 {
            get {
                return ResourceManager.GetString("K_2313", resourceCulture);
            }
        }

        public static string K_2314 {
            get {
                return ResourceManager.GetString("K_2314", resourceCulture);
            }
        }

        public static string K_2315 {
            get {
                return ResourceManager.GetString("K_2315", resourceCulture);
            }
        }

        public static string K_2316 {
            get {
                return ResourceManager.GetString("K_2316", resourceCulture);
            }
        }

        public static string K_2317 {
            get {
                return ResourceManager.GetString("K_2317", resourceCulture);
            }
        }

        public static string K_2318 {
            get {
                return ResourceManager.GetString("K_2318", resourceCulture);
            }
        }

        public static string K_2319 {
            get {
                return ResourceManager.GetString("K_2319", resourceCulture);
            }
        }

        public static string K_232 {
            get {
                return ResourceManager.GetString("K_232", resourceCulture);
            }
        }

        public static string K_2320 {
            get {
                return ResourceManager.GetString("K_2320", resourceCulture);
            }
        }

        public static string K_2321 {
            get {
                return ResourceManager.GetString("K_2321", resourceCulture);
            }
        }

        public static string K_2322 {
            get {
                return ResourceManager.GetString("K_2322", resourceCulture);
            }
        }

        public static string K_2323 {
            get {
                return ResourceManager.GetString("K_2323", resourceCulture);
            }
        }

        public static string K_2324 {
            get {
                return ResourceManager.GetString("K_2324", resourceCulture);
            }
        }

        public static string K_2325 {
            get {
                return ResourceManager.GetString("K_2325", resourceCulture);
            }
        }

        public static string K_2326 {
            get {
                return ResourceManager.GetString("K_2326", resourceCulture);
            }
        }

        public static string K_2327 {
            get {
                return ResourceManager.GetString("K_2327", resourceCulture);
            }
        }

        public static string K_2328 {
            get {
                return ResourceManager.GetString("K_2328", resourceCulture);
            }
        }

        public static string K_2329 {
            get {
                return ResourceManager.GetString("K_2329", resourceCulture);
            }
        }

        public static string K_233 {
            get {
                return ResourceManager.GetString("K_233", resourceCulture);
            }
        }

        public static string K_2330 {
            get {
                return ResourceManager.GetString("K_2330", resourceCulture);
            }
        }

        public static string K_2331 {
            get {
                return ResourceManager.GetString("K_2331", resourceCulture);
            }
        }

        public static string K_2332 {
            get {
                return ResourceManager.GetString("K_2332", resourceCulture);
            }
        }

        public static string K_2333 {
            get {
                return ResourceManager.GetString("K_2333", resourceCulture);
            }
        }

        public static string K_2334 {
            get {
                return ResourceManager.GetString("K_2334", resourceCulture);
            }
        }

        public static string K_2335 {
            get {
                return ResourceManager.GetString("K_2335", resourceCulture);
            }
        }

        public static string K_2336 {
            get {
                return ResourceManager.GetString("K_2336", resourceCulture);
            }
        }

        public static string K_2337 {
            get {
                return ResourceManager.GetString("K_2337", resourceCulture);
            }
        }

        public static string K_2338 {
            get {
                return ResourceManager.GetString("K_2338", resourceCulture);
            }
        }

        public static string K_2339 {
            get {
                return ResourceManager.GetString("K_2339", resourceCulture);
            }
        }

        public static string K_234 {
            get {
                return ResourceManager.GetString("K_234", resourceCulture);
            }
        }

        public static string K_2340 {
            get {
                return ResourceManager.GetString("K_2340", resourceCulture);
            }
        }

        public static string K_2341 {
            get {
                return ResourceManager.GetString("K_2341", resourceCulture);
            }
        }

        public static string K_2342 {
            get {
                return ResourceManager.GetString("K_2342", resourceCulture);
            }
        }

        public static string K_2343 {
            get {
                return ResourceManager.GetString("K_2343", resourceCulture);
            }
        }

        public static string K_2344 {
            get {
                return ResourceManager.GetString("K_2344", resourceCulture);
            }
        }

        public static string K_2345 {
            get {
                return ResourceManager.GetString("K_2345", resourceCulture);
            }
        }

        public static string K_2346 {
            get {
                return ResourceManager.GetString("K_2346", resourceCulture);
            }
        }

        public static string K_2347 {
            get {
                return ResourceManager.GetString("K_2347", resourceCulture);
            }
        }

        public static string K_2348 {
            get {
                return ResourceManager.GetString("K_2348", resourceCulture);
            }
        }

        public static string K_2349 {
            get {
                return ResourceManager.GetString("K_2349", resourceCulture);
            }
        }

        public static string K_235 {
            get {
                return ResourceManager.GetString("K_235", resourceCulture);
            }
        }

        public static string K_2350 {
            get {
                return ResourceManager.GetString("K_2350", resourceCulture);
            }
        }

        public static string K_2351 {
            get {
                return ResourceManager.GetString("K_2351", resourceCulture);
            }
        }

        public static string K_2352 {
            get {
                return ResourceManager.GetString("K_2352", resourceCulture);
            }
        }

        public static string K_2353 {
            get {
                return ResourceManager.GetString("K_2353", resourceCulture);
            }
        }

        public static string K_2354 {
            get {
                return ResourceManager.GetString("K_2354", resourceCulture);
            }
        }

        public static string K_2355 {
            get {
                return ResourceManager.GetString("K_2355", resourceCulture);
            }
        }

        public static string K_2356 {
            get {
                return ResourceManager.GetString("K_2356", resourceCulture);
            }
        }

        public static string K_2357 {
            get {
                return ResourceManager.GetString("K_2357", resourceCulture);
            }
        }

        public static string K_2358 {
            get {
                return ResourceManager.GetString("K_2358", resourceCulture);
            }
        }

        public static string K_2359 {
            get {
                return ResourceManager.GetString("K_2359", resourceCulture);
            }
        }

        public static string K_236 {
            get {
                return ResourceManager.GetString("K_236", resourceCulture);
            }
        }

        public static string K_2360 {
            get {
                return ResourceManager.GetString("K_2360", resourceCulture);
            }
        }

        public static string K_2361 {
            get {
                return ResourceManager.GetString("K_2361", resourceCulture);
            }
        }

        public static string K_2362 {
            get {
                return ResourceManager.GetString("K_2362", resourceCulture);
            }
        }

        public static string K_2363 {
            get {
                return ResourceManager.GetString("K_2363", resourceCulture);
            }
        }

        public static string K_2364 {
            get {
                return ResourceManager.GetString("K_2364", resourceCulture);
            }
        }

        public static string K_2365 {
            get {
                return ResourceManager.GetString("K_2365", resourceCulture);
            }
        }

        public static string K_2366 {
            get {
                return ResourceManager.GetString("K_2366", resourceCulture);
            }
        }

        public static string K_2367 {
            get {
                return ResourceManager.GetString("K_2367", resourceCulture);
            }
        }

        public static string K_2368 {
            get {
                return ResourceManager.GetString("K_2368", resourceCulture);
            }
        }

        public static string K_2369 {
            get {
                return ResourceManager.GetString("K_2369", resourceCulture);
            }
        }

        public static string K_237 {
            get {
                return ResourceManager.GetString("K_237", resourceCulture);
            }
        }

        public static string K_2370 {
            get {
                return ResourceManager.GetString("K_2370", resourceCulture);
            }
        }

        public static string K_2371 {
            get {
                return ResourceManager.GetString("K_2371", resourceCulture);
            }
        }

        public static string K_2372 {
            get {
                return ResourceManager.GetString("K_2372", resourceCulture);
            }
        }

        public static string K_2373 {
            get {
                return ResourceManager.GetString("K_2373", resourceCulture);
            }
        }

        public static string K_2374 {
            get {
                return ResourceManager.GetString("K_2374", resourceCulture);
            }
        }

        public static string K_2375 {
            get {
                return ResourceManager.GetString("K_2375", resourceCulture);
            }
        }

        public static string K_2376 {
            get {
                return ResourceManager.GetString("K_2376", resourceCulture);
            }
        }

        public static string K_2377 {
            get {
                return ResourceManager.GetString("K_2377", resourceCulture);
            }
        }

        public static string K_2378 {
            get {
                return ResourceManager.GetString("K_2378", resourceCulture);
            }
        }

        public static string K_2379 {
            get {
                return ResourceManager.GetString("K_2379", resourceCulture);
            }
        }

        public static string K_238 {
            get {
                return ResourceManager.GetString("K_238", resourceCulture);
            }
        }

        public static string K_2380 {
            get {
                return ResourceManager.GetString("K_2380", resourceCulture);
            }
        }

        public static string K_2381 {
            get {
                return ResourceManager.GetString("K_2381", resourceCulture);
            }
        }

        public static string K_2382 {
            get {
                return ResourceManager.GetString("K_2382", resourceCulture);
            }
        }

        public static string K_2383 {
            get {
                return ResourceManager.GetString("K_2383", resourceCulture);
            }
        }

        public static string K_2384 {
            get {
                return ResourceManager.GetString("K_2384", resourceCulture);
            }
        }

        public static string K_2385 {
            get {
                return ResourceManager.GetString("K_2385", resourceCulture);
            }
        }

        public static string K_2386 {
            get {
                return ResourceManager.GetString("K_2386", resourceCulture);
            }
        }

        public static string K_2387 {
            get {
                return ResourceManager.GetString("K_2387", resourceCulture);
            }
        }

        public static string K_2388 {
            get {
                return ResourceManager.GetString("K_2388", resourceCulture);
            }
        }

        public static string K_2389 {
            get {
                return ResourceManager.GetString("K_2389", resourceCulture);
            }
        }

        public static string K_239 {
            get {
                return ResourceManager.GetString("K_239", resourceCulture);
            }
        }

        public static string K_2390 {
            get {
                return ResourceManager.GetString("K_2390", resourceCulture);
            }
        }

        public static string K_2391 {
            get {
                return ResourceManager.GetString("K_2391", resourceCulture);
            }
        }

        public static string K_2392 {
            get {
                return ResourceManager.GetString("K_2392", resourceCulture);
            }
        }

        public static string K_2393 {
            get {
                return ResourceManager.GetString("K_2393", resourceCulture);
            }
        }

        public static string K_2394 {
            get {
                return ResourceManager.GetString("K_2394", resourceCulture);
            }
        }

        public static string K_2395 {
            get {
                return ResourceManager.GetString("K_2395", resourceCulture);
            }
        }

        public static string K_2396 {
            get {
                return ResourceManager.GetString("K_2396", resourceCulture);
            }
        }

        public static string K_2397 {
            get {
                return ResourceManager.GetString("K_2397", resourceCulture);
            }
        }

        public static string K_2398 {
            get {
                return ResourceManager.GetString("K_2398", resourceCulture);
            }
        }

        public static string K_2399 {
            get {
                return ResourceManager.GetString("K_2399", resourceCulture);
            }
        }

        public static string K_24 {
            get {
                return ResourceManager.GetString("K_24", resourceCulture);
            }
        }

        public static string K_240 {
            get {
                return ResourceManager.GetString("K_240", resourceCulture);
            }
        }

        public static string K_2400 {
            get {
                return ResourceManager.GetString("K_2400", resourceCulture);
            }
        }

        public static string K_2401 {
            get {
                return ResourceManager.GetString("K_2401", resourceCulture);
            }
        }

        public static string K_2402 {
            get {
                return ResourceManager.GetString("K_2402", resourceCulture);
            }
        }

        public static string K_2403 {
            get {
                return ResourceManager.GetString("K_2403", resourceCulture);
            }
        }

        public static string K_2404 {
            get {
                return ResourceManager.GetString("K_2404", resourceCulture);
            }
        }

        public static string K_2405 {
            get {
                return ResourceManager.GetString("K_2405", resourceCulture);
            }
        }

        public static string K_2406 {
            get {
                return ResourceManager.GetString("K_2406", resourceCulture);
            }
        }

        public static string K_2407 {
            get {
                return ResourceManager.GetString("K_2407", resourceCulture);
            }
        }

        public static string K_2408 {
            get {
                return ResourceManager.GetString("K_2408", resourceCulture);
            }
        }

        public static string K_2409 {
            get {
                return ResourceManager.GetString("K_2409", resourceCulture);
            }
        }

        public static string K_241 {
            get {
                return ResourceManager.GetString("K_241", resourceCulture);
            }
        }

        public static string K_2410 {
            get {
                return ResourceManager.GetString("K_2410", resourceCulture);
            }
        }

        public static string K_2411 {
            get {
                return ResourceManager.GetString("K_2411", resourceCulture);
            }
        }

        public static string K_2412 {
            get {
                return ResourceManager.GetString("K_2412", resourceCulture);
            }
        }

        public static string K_2413 {
            get {
                return ResourceManager.GetString("K_2413", resourceCulture);
            }
        }

        public static string K_2414 {
            get {
                return ResourceManager.GetString("K_2414", resourceCulture);
            }
        }

        public static string K_2415 {
            get {
                return ResourceManager.GetString("K_2415", resourceCulture);
            }
        }

        public static string K_2416 {
            get {
                return ResourceManager.GetString("K_2416", resourceCulture);
            }
        }

        public static string K_2417 {
            get {
                return ResourceManager.GetString("K_2417", resourceCulture);
            }
        }

        public static string K_2418 {
            get {
                return ResourceManager.GetString("K_2418", resourceCulture);
            }
        }

        public static string K_2419 {
            get {
                return ResourceManager.GetString("K_2419", resourceCulture);
            }
        }

        public static string K_242 {
            get {
                return ResourceManager.GetString("K_242", resourceCulture);
            }
        }

        public static string K_2420 {
            get {
                return ResourceManager.GetString("K_2420", resourceCulture);
            }
        }

        public static string K_2421 {
            get {
                return ResourceManager.GetString("K_2421", resourceCulture);
            }
        }

        public static string K_2422 {
            get {
                return ResourceManager.GetString("K_2422", resourceCulture);
            }
        }

        public static string K_2423 {
            get {
                return ResourceManager.GetString("K_2423", resourceCulture);
            }
        }

        public static string K_2424 {
            get {
                return ResourceManager.GetString("K_2424", resourceCulture);
            }
        }

        public static string K_2425 {
            get {
                return ResourceManager.GetString("K_2425", resourceCulture);
            }
        }

        public static string K_2426 {
            get {
                return ResourceManager.GetString("K_2426", resourceCulture);
            }
        }

        public static string K_2427 {
            get {
                return ResourceManager.GetString("K_2427", resourceCulture);
            }
        }

        public static string K_2428 {
            get {
                return ResourceManager.GetString("K_2428", resourceCulture);
            }
        }

        public static string K_2429 {
            get {
                return ResourceManager.GetString("K_2429", resourceCulture);
            }
        }

        public static string K_243 {
            get {
                return ResourceManager.GetString("K_243", resourceCulture);
            }
        }

        public static string K_2430 {
            get {
                return ResourceManager.GetString("K_2430", resourceCulture);
            }
        }

        public static string K_2431 {
            get {
                return ResourceManager.GetString("K_2431", resourceCulture);
            }
        }

        public static string K_2432 {
            get {
                return ResourceManager.GetString("K_2432", resourceCulture);
            }
        }

        public static string K_2433 {
            get {
                return ResourceManager.GetString("K_2433", resourceCulture);
            }
        }

        public static string K_2434 {
            get {
                return ResourceManager.GetString("K_2434", resourceCulture);
            }
        }

        public static string K_2435 {
            get {
                return ResourceManager.GetString("K_2435", resourceCulture);
            }
        }

        public static string K_2436 {
            get {
                return ResourceManager.GetString("K_2436", resourceCulture);
            }
        }

        public static string K_2437 {
            get {
                return ResourceManager.GetString("K_2437", resourceCulture);
            }
        }

        public static string K_2438 {
            get {
                return ResourceManager.GetString("K_2438", resourceCulture);
            }
        }

        public static string K_2439 {
            get {
                return ResourceManager.GetString("K_2439", resourceCulture);
            }
        }

        public static string K_244 {
            get {
                return ResourceManager.GetString("K_244", resourceCulture);
            }
        }

        public static string K_2440 {
            get {
                return ResourceManager.GetString("K_2440", resourceCulture);
            }
        }

        public static string K_2441 {
            get {
                return ResourceManager.GetString("K_2441", resourceCulture);
            }
        }

        public static string K_2442 {
            get {
                return ResourceManager.GetString("K_2442", resourceCulture);
            }
        }

        public static string K_2443 {
            get {
                return ResourceManager.GetString("K_2443", resourceCulture);
            }
        }

        public static string K_2444 {
            get {
                return ResourceManager.GetString("K_2444", resourceCulture);
            }
        }

        public static string K_2445 {
            get {
                return ResourceManager.GetString("K_2445", resourceCulture);
            }
        }

        public static string K_2446 {
            get {
                return ResourceManager.GetString("K_2446", resourceCulture);
            }
        }

        public static string K_2447 {
            get {
                return ResourceManager.GetString("K_2447", resourceCulture);
            }
        }

        public static string K_2448 {
            get {
                return ResourceManager.GetString("K_2448", resourceCulture);
            }
        }

        public static string K_2449 {
            get {
                return ResourceManager.GetString("K_2449", resourceCulture);
            }
        }

        public static string K_245 {
            get {
                return ResourceManager.GetString("K_245", resourceCulture);
            }
        }

        public static string K_2450 {
            get {
                return ResourceManager.GetString("K_2450", resourceCulture);
            }
        }

        public static string K_2451 {
            get {
                return ResourceManager.GetString("K_2451", resourceCulture);
            }
        }

        public static string K_2452 {
            get {
                return ResourceManager.GetString("K_2452", resourceCulture);
            }
        }

        public static string K_2453 {
            get {
                return ResourceManager.GetString("K_2453", resourceCulture);
            }
        }

        public static string K_2454 {
            get {
                return ResourceManager.GetString("K_2454", resourceCulture);
            }
        }

        public static string K_2455 {
            get {
                return ResourceManager.GetString("K_2455", resourceCulture);
            }
        }

        public static string K_2456 {
            get {
                return ResourceManager.GetString("K_2456", resourceCulture);
            }
        }

        public static string K_2457 {
            get {
                return ResourceManager.GetString("K_2457", resourceCulture);
            }
        }

        public static string K_2458 {
            get {
                return ResourceManager.GetString("K_2458", resourceCulture);
            }
        }

        public static string K_2459 {
            get {
                return ResourceManager.GetString("K_2459", resourceCulture);
            }
        }

        public static string K_246 {
            get {
                return ResourceManager.GetString("K_246", resourceCulture);
            }
        }

        public static string K_2460 {
            get {
                return ResourceManager.GetString("K_2460", resourceCulture);
            }
        }

        public static string K_2461 {
            get {
                return ResourceManager.GetString("K_2461", resourceCulture);
            }
        }

        public static string K_2462 {
            get {
                return ResourceManager.GetString("K_2462", resourceCulture);
            }
        }

        public static string K_2463 {
            get {
                return ResourceManager.GetString("K_2463", resourceCulture);
            }
        }

        public static string K_2464 {
            get {
                return ResourceManager.GetString("K_2464", resourceCulture);
            }
        }

        public static string K_2465 {
            get {
                return ResourceManager.GetString("K_2465", resourceCulture);
            }
        }

        public static string K_2466 {
            get {
                return ResourceManager.GetString("K_2466", resourceCulture);
            }
        }

        public static string K_2467 {
            get {
                return ResourceManager.GetString("K_2467", resourceCulture);
            }
        }

        public static string K_2468 {
            get {
                return ResourceManager.GetString("K_2468", resourceCulture);
            }
        }

        public static string K_2469 {
            get {
                return ResourceManager.GetString("K_2469", resourceCulture);
            }
        }

        public static string K_247 {
            get {
                return ResourceManager.GetString("K_247", resourceCulture);
            }
        }

        public static string K_2470 {
            get {
                return ResourceManager.GetString("K_2470", resourceCulture);
            }
        }

        public static string K_2471 {
            get {
                return ResourceManager.GetString("K_2471", resourceCulture);
            }
        }

        public static string K_2472 {
            get {
                return ResourceManager.GetString("K_2472", resourceCulture);
            }
        }

        public static string K_2473 {
            get {
                return ResourceManager.GetString("K_2473", resourceCulture);
            }
        }

        public static string K_2474 {
            get {
                return ResourceManager.GetString("K_2474", resourceCulture);
            }
        }

        public static string K_2475 {
            get {
                return ResourceManager.GetString("K_2475", resourceCulture);
            }
        }

        public static string K_2476 {
            get {
                return ResourceManager.GetString("K_2476", resourceCulture);
            }
        }

        public static string K_2477 {
            get {
                return ResourceManager.GetString("K_2477", resourceCulture);
            }
        }

        public static string K_2478 {
            get {
                return ResourceManager.GetString("K_2478", resourceCulture);
            }
        }

        public static string K_2479 {
            get {
                return ResourceManager.GetString("K_2479", resourceCulture);
            }
        }

        public static string K_248 {
            get {
                return ResourceManager.GetString("K_248", resourceCulture);
            }
        }

        public static string K_2480 {
            get {
                return ResourceManager.GetString("K_2480", resourceCulture);
            }
        }

        public static string K_2481 {
            get {
                return ResourceManager.GetString("K_2481", resourceCulture);
            }
        }

        public static string K_2482 {
            get {
                return ResourceManager.GetString("K_2482", resourceCulture);
            }
        }

        public static string K_2483 {
            get {
                return ResourceManager.GetString("K_2483", resourceCulture);
            }
        }

        public static string K_2484 {
            get {
                return ResourceManager.GetString("K_2484", resourceCulture);
            }
        }

        public static string K_2485 {
            get {
                return ResourceManager.GetString("K_2485", resourceCulture);
            }
        }

        public static string K_2486 {
            get {
                return ResourceManager.GetString("K_2486", resourceCulture);
            }
        }

        public static string K_2487 {
            get {
                return ResourceManager.GetString("K_2487", resourceCulture);
            }
        }

        public static string K_2488 {
            get {
                return ResourceManager.GetString("K_2488", resourceCulture);
            }
        }

        public static string K_2489 {
            get {
                return ResourceManager.GetString("K_2489", resourceCulture);
            }
        }

        public static string K_249 {
            get {
                return ResourceManager.GetString("K_249", resourceCulture);
            }
        }

        public static string K_2490 {
            get {
                return ResourceManager.GetString("K_2490", resourceCulture);
            }
        }

        public static string K_2491 {
            get {
                return ResourceManager.GetString("K_2491", resourceCulture);
            }
        }

        public static string K_2492 {
            get {
                return ResourceManager.GetString("K_2492", resourceCulture);
            }
        }

        public static string K_2493 {
            get {
                return ResourceManager.GetString("K_2493", resourceCulture);
            }
        }

        public static string K_2494 {
            get {
                return ResourceManager.GetString("K_2494", resourceCulture);
            }
        }

        public static string K_2495 {
            get {
                return ResourceManager.GetString("K_2495", resourceCulture);
            }
        }

        public static string K_2496 {
            get {
                return ResourceManager.GetString("K_2496", resourceCulture);
            }
        }

        public static string K_2497 {
            get {
                return ResourceManager.GetString("K_2497", resourceCulture);
            }
        }

        public static string K_2498 {
            get {
                return ResourceManager.GetString("K_2498", resourceCulture);
            }
        }

        public static string K_2499 {
            get {
                return ResourceManager.GetString("K_2499", resourceCulture);
            }
        }

        public static string K_25 {
            get {
                return ResourceManager.GetString("K_25", resourceCulture);
            }
        }

        public static string K_250 {
            get {
                return ResourceManager.GetString("K_250", resourceCulture);
            }
        }

        public static string K_2500 {
            get {
                return ResourceManager.GetString("K_2500", resourceCulture);
            }
        }

        public static string K_2501 {
            get {
                return ResourceManager.GetString("K_2501", resourceCulture);
            }
        }

        public static string K_2502 {
            get {
                return ResourceManager.GetString("K_2502", resourceCulture);
            }
        }

        public static string K_2503 {
            get {
                return ResourceManager.GetString("K_2503", resourceCulture);
            }
        }

        public static string K_2504 {
            get {
                return ResourceManager.GetString("K_2504", resourceCulture);
            }
        }

        public static string K_2505 {
            get {
                return ResourceManager.GetString("K_2505", resourceCulture);
            }
        }

        public static string K_2506 {
            get {
                return ResourceManager.GetString("K_2506", resourceCulture);
            }
        }

        public static string K_2507 {
            get {
                return ResourceManager.GetString("K_2507", resourceCulture);
            }
        }

        public static string K_2508 {
            get {
                return ResourceManager.GetString("K_2508", resourceCulture);
            }
        }

        public static string K_2509 {
            get {
                return ResourceManager.GetString("K_2509", resourceCulture);
            }
        }
    }
}
