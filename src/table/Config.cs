/*
 * Loads a binary table file into typed row lists and offers keyed lookups over them. On first
 * access, Instance reads the bytes at filePath and checks the file header against GetBuildID. It
 * then passes the reader to the static Deserialize(Config, DataReader), which walks the top-level
 * tags and has ReadStruct fill one row per tag through the matching per-record Deserialize
 * overload, then builds the private dictionaries from the finished lists. Each Get...By... method
 * reads only those dictionaries, so lookups work only on a Config that went through Deserialize.
 * Clear empties lists and dictionaries together, and misses are logged through TableLogger unless
 * the caller passes a fallback row.
 */
using tabtoy;
namespace table
{
	/// <summary>
	/// 工作簿:Config
	/// </summary>
	public  class Config
	{
		/// <summary>
		/// 默认表格日志输出
		/// </summary>
		public tabtoy.Logger TableLogger = new tabtoy.Logger();

		/// <summary>
		/// 表格数据
		/// </summary>
		public  System.Collections.Generic.List<ActivityDefine>							Activity 						= new  System.Collections.Generic.List<ActivityDefine>();
		/// <summary>
		/// Rows arrive here in file order as Deserialize meets each Arenaitem tag, and once the tag
		/// loop ends each row is also put into _ArenaitemById. Like most lists in this class it is
		/// public and mutable, but its index is built only inside Deserialize. Rows added or
		/// removed here afterwards change the list but not what GetArenaitemById finds.
		/// </summary>
		public  System.Collections.Generic.List<ArenaitemDefine>							Arenaitem 						= new  System.Collections.Generic.List<ArenaitemDefine>();
		/// <summary>
		/// Every AutoMail row is indexed twice, by Id and by PveLevel, so both values have to be
		/// unique within this table. A repeat of either one makes Dictionary.Add throw while
		/// loading.
		/// </summary>
		public  System.Collections.Generic.List<AutoMailDefine>							AutoMail 						= new  System.Collections.Generic.List<AutoMailDefine>();
		/// <summary>
		/// Boss rows are indexed by Id. Their HP column is the one value in this class read with
		/// ReadInt64; ATK and the other whole numbers on the row are 32-bit.
		/// </summary>
		public  System.Collections.Generic.List<BossDefine>							Boss 						= new  System.Collections.Generic.List<BossDefine>();
		/// <summary>
		/// Common gets no lookup dictionary. GetCommon returns element 0 of this list, so if the
		/// file carries several Common rows only the first is reachable that way, and if it carries
		/// none GetCommon throws.
		/// </summary>
		public  System.Collections.Generic.List<CommonDefine>							Common 						= new  System.Collections.Generic.List<CommonDefine>();
		/// <summary>
		/// Enemy rows are indexed by Id for GetEnemyById. Their AirGround column is read through
		/// ReadEnum rather than as a plain integer.
		/// </summary>
		public  System.Collections.Generic.List<EnemyDefine>							Enemy 						= new  System.Collections.Generic.List<EnemyDefine>();
		/// <summary>
		/// EnemyGroup and the six lists after it hold enemy-group rows. Each has its own top-level
		/// tag, its own row type and its own Id dictionary, so the same Id may appear in two of
		/// these lists without clashing.
		/// </summary>
		public  System.Collections.Generic.List<EnemyGroupDefine>							EnemyGroup 						= new  System.Collections.Generic.List<EnemyGroupDefine>();
		/// <summary>
		/// Challenge rows carry only Id, Troops, EnemyAtk, EnemyHP and Gold, which are the first
		/// five EnemyGroup columns. They are still a separate row type with a separate reader and
		/// dictionary.
		/// </summary>
		public  System.Collections.Generic.List<EnemyGroupChallengeDefine>							EnemyGroupChallenge 						= new  System.Collections.Generic.List<EnemyGroupChallengeDefine>();
		/// <summary>
		/// EnemyGroupInfi, EnemyGroupInfiDark and EnemyGroupInfiEiji rows are read with the same
		/// tag-to-column mapping. Each still lands in its own list through its own top-level tag.
		/// </summary>
		public  System.Collections.Generic.List<EnemyGroupInfiDefine>							EnemyGroupInfi 						= new  System.Collections.Generic.List<EnemyGroupInfiDefine>();
		public  System.Collections.Generic.List<EnemyGroupInfiDarkDefine>							EnemyGroupInfiDark 						= new  System.Collections.Generic.List<EnemyGroupInfiDarkDefine>();
		public  System.Collections.Generic.List<EnemyGroupInfiEijiDefine>							EnemyGroupInfiEiji 						= new  System.Collections.Generic.List<EnemyGroupInfiEijiDefine>();
		/// <summary>
		/// EnemyGroupRob rows use a shifted layout: GoldWave takes the second field tag, so Troops,
		/// EnemyAtk and EnemyHP sit one tag later than in the other group readers, and Gold follows
		/// them.
		/// </summary>
		public  System.Collections.Generic.List<EnemyGroupRobDefine>							EnemyGroupRob 						= new  System.Collections.Generic.List<EnemyGroupRobDefine>();
		/// <summary>
		/// EnemyGroupPortal rows add reward, unlock, text and Res columns to the usual group
		/// columns, and they are indexed by Id.
		/// </summary>
		public  System.Collections.Generic.List<EnemyGroupPortalDefine>							EnemyGroupPortal 						= new  System.Collections.Generic.List<EnemyGroupPortalDefine>();
		/// <summary>
		/// Region rows are indexed by Id for GetRegionById.
		/// </summary>
		public  System.Collections.Generic.List<RegionDefine>							Region 						= new  System.Collections.Generic.List<RegionDefine>();
		/// <summary>
		/// RGFBGroup rows hold only Id, Troops and Strength, and they are indexed by Id.
		/// </summary>
		public  System.Collections.Generic.List<RGFBGroupDefine>							RGFBGroup 						= new  System.Collections.Generic.List<RGFBGroupDefine>();
		/// <summary>
		/// RGFBLevel is keyed by its Level column rather than an Id, so GetRGFBLevelByLevel takes a
		/// level number. Each level may occur only once in this table.
		/// </summary>
		public  System.Collections.Generic.List<RGFBLevelDefine>							RGFBLevel 						= new  System.Collections.Generic.List<RGFBLevelDefine>();
		/// <summary>
		/// Satellite rows go into two dictionaries, one by Id and one by CardItemId. ItemId is read
		/// too but is not indexed, so only the first two serve as lookup keys.
		/// </summary>
		public  System.Collections.Generic.List<SatelliteDefine>							Satellite 						= new  System.Collections.Generic.List<SatelliteDefine>();
		/// <summary>
		/// SatelliteLevel, SkillMainLevel, TowerInLevel and TowerMainLevel rows are likewise keyed
		/// by Level, each in its own dictionary. Level 3 of one table therefore never collides with
		/// level 3 of another.
		/// </summary>
		public  System.Collections.Generic.List<SatelliteLevelDefine>							SatelliteLevel 						= new  System.Collections.Generic.List<SatelliteLevelDefine>();
		public  System.Collections.Generic.List<SkillMainLevelDefine>							SkillMainLevel 						= new  System.Collections.Generic.List<SkillMainLevelDefine>();
		/// <summary>
		/// Soldier rows are indexed by Id.
		/// </summary>
		public  System.Collections.Generic.List<SoldierDefine>							Soldier 						= new  System.Collections.Generic.List<SoldierDefine>();
		/// <summary>
		/// TowerIn rows are indexed only by Id. Unlike Satellite, their CardItemId column gets no
		/// dictionary, so finding a TowerIn row by card item means scanning this list.
		/// </summary>
		public  System.Collections.Generic.List<TowerInDefine>							TowerIn 						= new  System.Collections.Generic.List<TowerInDefine>();
		public  System.Collections.Generic.List<TowerInLevelDefine>							TowerInLevel 						= new  System.Collections.Generic.List<TowerInLevelDefine>();
		public  System.Collections.Generic.List<TowerMainLevelDefine>							TowerMainLevel 						= new  System.Collections.Generic.List<TowerMainLevelDefine>();
		/// <summary>
		/// VideoPlayer rows are indexed by Id. This list has nothing to do with the Boolean column
		/// of the same name on the Common row.
		/// </summary>
		public  System.Collections.Generic.List<VideoPlayerDefine>							VideoPlayer 						= new  System.Collections.Generic.List<VideoPlayerDefine>();

        /// <summary>
        /// Filled only at the end of Deserialize, from the Activity list. Keys are row Ids and
        /// values are the very objects held in the list, because the row types are reference types.
        /// Changing a row fetched through GetActivityById therefore changes the list entry too.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, ActivityDefine> _ActivityById = new System.Collections.Generic.Dictionary<int, ActivityDefine>();
        /// <summary>
        /// 活动配置表
        /// </summary>
        public ActivityDefine GetActivityById(int Id,ActivityDefine def = null)
        {
            // TryGetValue writes res on every call, setting it to the row on a hit and to the type
            // default on a miss. Its value is used only on a hit.
            ActivityDefine res;
            // TryGetValue avoids the KeyNotFoundException that the dictionary indexer would raise
            // for an absent Id. On a miss, control falls through to the fallback handling below.
            if( _ActivityById.TryGetValue(Id, out res))
            {
                return res;
             }
            // The error is written only when the caller gave no fallback. GetActivityById(5) with
            // no row 5 logs the failure and returns null, while GetActivityById(5, someRow)
            // returns someRow and logs nothing.
            if( def == null)
            {
                // The requested Id is passed as the single format argument, so the log shows which
                // key was missing.
                TableLogger.ErrorLine("GetActivityById failed, Id: {0}", Id);
            }

            // Reached only on a miss, so the result is either the caller's fallback or null;
            // callers that omit def have to check for null.
            return def;
        }
        /// <summary>
        /// Built from Arenaitem after the tag loop. If the file held no Arenaitem tag, this stays
        /// empty and every GetArenaitemById call misses.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, ArenaitemDefine> _ArenaitemById = new System.Collections.Generic.Dictionary<int, ArenaitemDefine>();
        /// <summary>
        /// 限购商店
        /// </summary>
        public ArenaitemDefine GetArenaitemById(int Id,ArenaitemDefine def = null)
        {
            ArenaitemDefine res;
            // A single hash lookup on Id; the Arenaitem list itself is not scanned here.
            if( _ArenaitemById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logging here depends only on def being null, not on the Id value, so a miss on
                // Id 0 is logged just like any other miss.
                TableLogger.ErrorLine("GetArenaitemById failed, Id: {0}", Id);
            }

            // A fallback passed in is returned as is, including when it has been shared between
            // calls.
            return def;
        }
        /// <summary>
        /// One of two dictionaries over the AutoMail rows. Both hold the same row objects, so a
        /// mail reached by Id and one reached by PveLevel are the same instance.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, AutoMailDefine> _AutoMailById = new System.Collections.Generic.Dictionary<int, AutoMailDefine>();
        /// <summary>
        /// 自动邮件
        /// </summary>
        public AutoMailDefine GetAutoMailById(int Id,AutoMailDefine def = null)
        {
            AutoMailDefine res;
            // The Id lookup ignores PveLevel entirely; two mails with different Ids but the same
            // PveLevel could never both load, because the second dictionary rejects the repeat.
            if( _AutoMailById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // A miss here and a miss in GetAutoMailByPveLevel log different method names,
                // which tells the two lookups apart in the log.
                TableLogger.ErrorLine("GetAutoMailById failed, Id: {0}", Id);
            }

            return def;
        }

        /// <summary>
        /// Keyed by each mail's PveLevel and built in the same loop as _AutoMailById. After a
        /// successful load it has exactly one entry for every AutoMail row.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, AutoMailDefine> _AutoMailByPveLevel = new System.Collections.Generic.Dictionary<int, AutoMailDefine>();
        /// <summary>
        /// 自动邮件
        /// </summary>
        public AutoMailDefine GetAutoMailByPveLevel(int PveLevel,AutoMailDefine def = null)
        {
            AutoMailDefine res;
            // The key is the PveLevel value itself. A level with no mail, for example PveLevel 12
            // when the rows use 10 and 20, misses, and no nearest row is chosen.
            if( _AutoMailByPveLevel.TryGetValue(PveLevel, out res))
            {
                return res;
             }
            if( def == null)
            {
                // The message reports PveLevel rather than Id, matching the key this lookup uses.
                TableLogger.ErrorLine("GetAutoMailByPveLevel failed, PveLevel: {0}", PveLevel);
            }

            // Returned only on a miss; with no fallback given the caller receives null.
            return def;
        }
        /// <summary>
        /// Built from Boss rows by Id. Boss rows are the only ones here with a 64-bit HP, but that
        /// does not affect the key, which is a 32-bit int like every other dictionary key in this
        /// class.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, BossDefine> _BossById = new System.Collections.Generic.Dictionary<int, BossDefine>();
        /// <summary>
        /// Boss无尽
        /// </summary>
        public BossDefine GetBossById(int Id,BossDefine def = null)
        {
            BossDefine res;
            // A hit returns the shared Boss row object, so edits made through it are seen by every
            // later lookup and by the Boss list.
            if( _BossById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only when no fallback was supplied; passing a fallback makes a missing
                // boss silent.
                TableLogger.ErrorLine("GetBossById failed, Id: {0}", Id);
            }

            return def;
        }
        /// <summary>
        /// Id dictionary over Enemy rows, filled by the Enemy loop in Deserialize.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyDefine> _EnemyById = new System.Collections.Generic.Dictionary<int, EnemyDefine>();
        /// <summary>
        /// The same miss handling as the documented lookups: a hit returns the shared row, and a
        /// miss returns def, logging only when def is null.
        /// </summary>
        public EnemyDefine GetEnemyById(int Id,EnemyDefine def = null)
        {
            EnemyDefine res;
            if( _EnemyById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // The method name in the message lets enemy misses be told apart from the
                // group-table misses below.
                TableLogger.ErrorLine("GetEnemyById failed, Id: {0}", Id);
            }

            return def;
        }
        /// <summary>
        /// Id dictionary over EnemyGroup rows. It is separate from the Challenge, Infi, Rob and
        /// Portal dictionaries even where Ids coincide.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyGroupDefine> _EnemyGroupById = new System.Collections.Generic.Dictionary<int, EnemyGroupDefine>();
        /// <summary>
        /// 怪物组合表
        /// </summary>
        public EnemyGroupDefine GetEnemyGroupById(int Id,EnemyGroupDefine def = null)
        {
            EnemyGroupDefine res;
            // Looking up Id 100 here says nothing about whether any other enemy-group table has a
            // row 100.
            if( _EnemyGroupById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetEnemyGroupById failed, Id: {0}", Id);
            }

            // On a miss with no fallback this returns null after logging.
            return def;
        }
        /// <summary>
        /// Id dictionary over EnemyGroupChallenge rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyGroupChallengeDefine> _EnemyGroupChallengeById = new System.Collections.Generic.Dictionary<int, EnemyGroupChallengeDefine>();
        /// <summary>
        /// 敌人组合 挑战赛
        /// </summary>
        public EnemyGroupChallengeDefine GetEnemyGroupChallengeById(int Id,EnemyGroupChallengeDefine def = null)
        {
            EnemyGroupChallengeDefine res;
            // The key type is int, the same as the row's Id column assigned in the Challenge
            // reader.
            if( _EnemyGroupChallengeById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only for calls without a fallback row.
                TableLogger.ErrorLine("GetEnemyGroupChallengeById failed, Id: {0}", Id);
            }

            return def;
        }
        /// <summary>
        /// Id dictionary over EnemyGroupInfi rows. InfiDark and InfiEiji rows have identically laid
        /// out readers but separate dictionaries.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyGroupInfiDefine> _EnemyGroupInfiById = new System.Collections.Generic.Dictionary<int, EnemyGroupInfiDefine>();
        /// <summary>
        /// 天界敌人组 无尽
        /// </summary>
        public EnemyGroupInfiDefine GetEnemyGroupInfiById(int Id,EnemyGroupInfiDefine def = null)
        {
            EnemyGroupInfiDefine res;
            // Only Infi rows are found here; an Id that exists solely in the InfiDark or InfiEiji
            // table misses.
            if( _EnemyGroupInfiById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetEnemyGroupInfiById failed, Id: {0}", Id);
            }

            // def, or null when none was given.
            return def;
        }
        /// <summary>
        /// Id dictionary over EnemyGroupInfiDark rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyGroupInfiDarkDefine> _EnemyGroupInfiDarkById = new System.Collections.Generic.Dictionary<int, EnemyGroupInfiDarkDefine>();
        /// <summary>
        /// 黑洞表
        /// </summary>
        public EnemyGroupInfiDarkDefine GetEnemyGroupInfiDarkById(int Id,EnemyGroupInfiDarkDefine def = null)
        {
            EnemyGroupInfiDarkDefine res;
            // A hash lookup on the row's Id column, independent of the Infi and InfiEiji
            // dictionaries.
            if( _EnemyGroupInfiDarkById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetEnemyGroupInfiDarkById failed, Id: {0}", Id);
            }

            // def, or null when none was given, after the miss was logged in the null case.
            return def;
        }
        /// <summary>
        /// Id dictionary over EnemyGroupInfiEiji rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyGroupInfiEijiDefine> _EnemyGroupInfiEijiById = new System.Collections.Generic.Dictionary<int, EnemyGroupInfiEijiDefine>();
        /// <summary>
        /// 终焉无尽
        /// </summary>
        public EnemyGroupInfiEijiDefine GetEnemyGroupInfiEijiById(int Id,EnemyGroupInfiEijiDefine def = null)
        {
            EnemyGroupInfiEijiDefine res;
            // Looks only at rows that came in under the InfiEiji top-level tag.
            if( _EnemyGroupInfiEijiById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only when def is null.
                TableLogger.ErrorLine("GetEnemyGroupInfiEijiById failed, Id: {0}", Id);
            }

            return def;
        }
        /// <summary>
        /// Id dictionary over EnemyGroupRob rows, whose reader uses a shifted tag layout; that
        /// layout does not affect the key, which is still the Id column.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyGroupRobDefine> _EnemyGroupRobById = new System.Collections.Generic.Dictionary<int, EnemyGroupRobDefine>();
        /// <summary>
        /// 抢劫副本
        /// </summary>
        public EnemyGroupRobDefine GetEnemyGroupRobById(int Id,EnemyGroupRobDefine def = null)
        {
            EnemyGroupRobDefine res;
            // Only Rob rows are found here.
            if( _EnemyGroupRobById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetEnemyGroupRobById failed, Id: {0}", Id);
            }

            // Returns the fallback, or null when none was given.
            return def;
        }
        /// <summary>
        /// Id dictionary over EnemyGroupPortal rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EnemyGroupPortalDefine> _EnemyGroupPortalById = new System.Collections.Generic.Dictionary<int, EnemyGroupPortalDefine>();
        /// <summary>
        /// P0传送门
        /// </summary>
        public EnemyGroupPortalDefine GetEnemyGroupPortalById(int Id,EnemyGroupPortalDefine def = null)
        {
            EnemyGroupPortalDefine res;
            // A hit returns the full Portal row, including its reward, unlock and text columns.
            if( _EnemyGroupPortalById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only for calls without a fallback.
                TableLogger.ErrorLine("GetEnemyGroupPortalById failed, Id: {0}", Id);
            }

            return def;
        }
        /// <summary>
        /// Id dictionary over Region rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, RegionDefine> _RegionById = new System.Collections.Generic.Dictionary<int, RegionDefine>();
        /// <summary>
        /// 关卡表
        /// </summary>
        public RegionDefine GetRegionById(int Id,RegionDefine def = null)
        {
            RegionDefine res;
            // Region rows store a NextId, but this lookup takes whatever Id the caller passes;
            // following NextId means calling this method again with it.
            if( _RegionById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetRegionById failed, Id: {0}", Id);
            }

            // Returns def, or null, when the Region Id is absent.
            return def;
        }
        /// <summary>
        /// Id dictionary over RGFBGroup rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, RGFBGroupDefine> _RGFBGroupById = new System.Collections.Generic.Dictionary<int, RGFBGroupDefine>();
        /// <summary>
        /// 冗杂副本 敌人组
        /// </summary>
        public RGFBGroupDefine GetRGFBGroupById(int Id,RGFBGroupDefine def = null)
        {
            RGFBGroupDefine res;
            // Only Id is used; Troops and Strength play no part in the lookup.
            if( _RGFBGroupById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only when def is null.
                TableLogger.ErrorLine("GetRGFBGroupById failed, Id: {0}", Id);
            }

            return def;
        }
        /// <summary>
        /// Keyed by the Level column of RGFBLevel rows instead of an Id.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, RGFBLevelDefine> _RGFBLevelByLevel = new System.Collections.Generic.Dictionary<int, RGFBLevelDefine>();
        /// <summary>
        /// 冗杂副本 总体架构
        /// </summary>
        public RGFBLevelDefine GetRGFBLevelByLevel(int Level,RGFBLevelDefine def = null)
        {
            RGFBLevelDefine res;
            // The key must match exactly. With rows for levels 1 through 10, a request for level
            // 11 misses rather than clamping to 10.
            if( _RGFBLevelByLevel.TryGetValue(Level, out res))
            {
                return res;
             }
            if( def == null)
            {
                // The message names Level, not Id, matching the key of this table.
                TableLogger.ErrorLine("GetRGFBLevelByLevel failed, Level: {0}", Level);
            }

            // Returned only when the level is absent.
            return def;
        }
        /// <summary>
        /// Id dictionary over Satellite rows, filled in the same loop as _SatelliteByCardItemId.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SatelliteDefine> _SatelliteById = new System.Collections.Generic.Dictionary<int, SatelliteDefine>();
        /// <summary>
        /// 卫星
        /// </summary>
        public SatelliteDefine GetSatelliteById(int Id,SatelliteDefine def = null)
        {
            SatelliteDefine res;
            // Finds a satellite by its own Id; finding one by card item id goes through
            // GetSatelliteByCardItemId instead.
            if( _SatelliteById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetSatelliteById failed, Id: {0}", Id);
            }

            // def, or null when none was given.
            return def;
        }

        /// <summary>
        /// Keyed by the CardItemId column of each Satellite row. Within the Satellite table that
        /// column has to be unique, or loading throws.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SatelliteDefine> _SatelliteByCardItemId = new System.Collections.Generic.Dictionary<int, SatelliteDefine>();
        /// <summary>
        /// 卫星
        /// </summary>
        public SatelliteDefine GetSatelliteByCardItemId(int CardItemId,SatelliteDefine def = null)
        {
            SatelliteDefine res;
            // Both Satellite dictionaries point at the same row objects, so this and
            // GetSatelliteById return one instance for the same satellite.
            if( _SatelliteByCardItemId.TryGetValue(CardItemId, out res))
            {
                return res;
             }
            if( def == null)
            {
                // The message reports the CardItemId that was asked for.
                TableLogger.ErrorLine("GetSatelliteByCardItemId failed, CardItemId: {0}", CardItemId);
            }

            return def;
        }
        /// <summary>
        /// Keyed by the Level column of SatelliteLevel rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SatelliteLevelDefine> _SatelliteLevelByLevel = new System.Collections.Generic.Dictionary<int, SatelliteLevelDefine>();
        /// <summary>
        /// The same pattern as the other level tables: an exact Level match returns the row, and
        /// anything else returns def.
        /// </summary>
        public SatelliteLevelDefine GetSatelliteLevelByLevel(int Level,SatelliteLevelDefine def = null)
        {
            SatelliteLevelDefine res;
            if( _SatelliteLevelByLevel.TryGetValue(Level, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only when def is null.
                TableLogger.ErrorLine("GetSatelliteLevelByLevel failed, Level: {0}", Level);
            }

            return def;
        }
        /// <summary>
        /// Keyed by the Level column of SkillMainLevel rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SkillMainLevelDefine> _SkillMainLevelByLevel = new System.Collections.Generic.Dictionary<int, SkillMainLevelDefine>();
        /// <summary>
        /// 主动技能
        /// </summary>
        public SkillMainLevelDefine GetSkillMainLevelByLevel(int Level,SkillMainLevelDefine def = null)
        {
            SkillMainLevelDefine res;
            // The key is the exact level number; missing levels are not interpolated.
            if( _SkillMainLevelByLevel.TryGetValue(Level, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetSkillMainLevelByLevel failed, Level: {0}", Level);
            }

            // Returned only on a miss.
            return def;
        }
        /// <summary>
        /// Id dictionary over Soldier rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SoldierDefine> _SoldierById = new System.Collections.Generic.Dictionary<int, SoldierDefine>();
        /// <summary>
        /// 各种士兵
        /// </summary>
        public SoldierDefine GetSoldierById(int Id,SoldierDefine def = null)
        {
            SoldierDefine res;
            // A hit returns the shared Soldier row.
            if( _SoldierById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only when no fallback was supplied.
                TableLogger.ErrorLine("GetSoldierById failed, Id: {0}", Id);
            }

            return def;
        }
        /// <summary>
        /// Id dictionary over TowerIn rows; the CardItemId column on these rows gets no dictionary.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, TowerInDefine> _TowerInById = new System.Collections.Generic.Dictionary<int, TowerInDefine>();
        /// <summary>
        /// 卡牌
        /// </summary>
        public TowerInDefine GetTowerInById(int Id,TowerInDefine def = null)
        {
            TowerInDefine res;
            // Only the Id column is used as the key; Sort and SelectTowerId are not searched.
            if( _TowerInById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetTowerInById failed, Id: {0}", Id);
            }

            // def, or null when none was given.
            return def;
        }
        /// <summary>
        /// Keyed by the Level column of TowerInLevel rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, TowerInLevelDefine> _TowerInLevelByLevel = new System.Collections.Generic.Dictionary<int, TowerInLevelDefine>();
        /// <summary>
        /// The same hit-or-fallback behaviour as the other level lookups.
        /// </summary>
        public TowerInLevelDefine GetTowerInLevelByLevel(int Level,TowerInLevelDefine def = null)
        {
            TowerInLevelDefine res;
            if( _TowerInLevelByLevel.TryGetValue(Level, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only when def is null.
                TableLogger.ErrorLine("GetTowerInLevelByLevel failed, Level: {0}", Level);
            }

            return def;
        }
        /// <summary>
        /// Keyed by the Level column of TowerMainLevel rows.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, TowerMainLevelDefine> _TowerMainLevelByLevel = new System.Collections.Generic.Dictionary<int, TowerMainLevelDefine>();
        /// <summary>
        /// An exact Level lookup; it is separate from TowerInLevel, so the same level number may
        /// exist in both.
        /// </summary>
        public TowerMainLevelDefine GetTowerMainLevelByLevel(int Level,TowerMainLevelDefine def = null)
        {
            TowerMainLevelDefine res;
            if( _TowerMainLevelByLevel.TryGetValue(Level, out res))
            {
                return res;
             }
            if( def == null)
            {
                TableLogger.ErrorLine("GetTowerMainLevelByLevel failed, Level: {0}", Level);
            }

            // Returned only on a miss.
            return def;
        }
        /// <summary>
        /// Id dictionary over VideoPlayer rows, built last in Deserialize.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, VideoPlayerDefine> _VideoPlayerById = new System.Collections.Generic.Dictionary<int, VideoPlayerDefine>();
        /// <summary>
        /// 视频展示
        /// </summary>
        public VideoPlayerDefine GetVideoPlayerById(int Id,VideoPlayerDefine def = null)
        {
            VideoPlayerDefine res;
            // Looks only at rows from the VideoPlayer table, not at the Common row's VideoPlayer
            // flag.
            if( _VideoPlayerById.TryGetValue(Id, out res))
            {
                return res;
             }
            if( def == null)
            {
                // Logged only when def is null.
                TableLogger.ErrorLine("GetVideoPlayerById failed, Id: {0}", Id);
            }

            // def, or null when none was given.
            return def;
        }

        #region Bytes Code


        /// <summary>
         /// 二进制文件命名
         /// 加载之后，解析为实例
         /// </summary>
         public static string filePath = "Data/Config.bin";
        /// <summary>
        /// Returns a fixed string that Instance passes to ReadHeader. It reads no instance state,
        /// so a fresh Config with no rows can supply it before any data is read.
        /// </summary>
        public string GetBuildID()
        {
			// The file is accepted only when ReadHeader, given this string, reports FileState.OK,
			// so this string and the data file have to agree.
			return "0caec81139e1908900e84702f7f2867d";
        }

        /// <summary>
        /// Returns the single settings row loaded from the Common table.
        /// </summary>
        public CommonDefine GetCommon()
        {
            // List indexing throws ArgumentOutOfRangeException when Common is empty, for example
            // after Clear or on a file with no Common tag. With two Common rows it returns the
            // first one read.
            return Common[0];
        }

        /// <summary>
        /// Holds the loaded Config once a load succeeds. It stays null after a header mismatch or
        /// an exception, so the next Instance access reads the file again.
        /// </summary>
        private static Config instance;
        /// <summary>
        /// Lazily loads the table file and returns the same object on every later access. A failed
        /// header check makes this property return null after logging through Debug.LogError, so
        /// callers of Instance have to handle null.
        /// </summary>
        public static Config Instance
        {
            get
            {
                // The whole load runs only while instance is null; once set, later calls skip
                // straight to the return.
                if (instance == null)
                {
                    // The file is copied into memory through the package loader's ReadAllBytes.
                    // The using block disposes the stream when control leaves it, including
                    // through the early return below or an exception.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(DrareRia.Package.PackageLoader.ReadAllBytes(filePath)))
                    {
                        // Reading starts at the first byte of the copied contents.
                        ms.Position = 0;
                        // Every later read, header and rows alike, goes through this reader in
                        // sequence over the stream.
                        tabtoy.DataReader reader = new tabtoy.DataReader(ms);
                        // Rows are loaded into this local object and instance is set only at the
                        // end, so Instance never hands out a partly filled Config.
                        Config tmp = new Config();

                        // The header is checked before any row is read, using the string from
                        // GetBuildID. Any state other than OK stops the load.
                        if (reader.ReadHeader(tmp.GetBuildID()) != tabtoy.FileState.OK)
                        {
                            // Logged through Unity's console instead of TableLogger, since no
                            // logger target has been attached yet at this point.
                            UnityEngine.Debug.LogError("combin file crack!");
                            // Returning null leaves instance null, and the partly built tmp is
                            // dropped.
                            return null;
                        }
                    
                        // Fills every list and builds every dictionary on tmp. If a duplicate key
                        // makes Dictionary.Add throw, the exception leaves this getter and
                        // instance stays null.
                        Deserialize(tmp, reader);
                        // The debugger target is attached after Deserialize, so lookups on the
                        // loaded instance report misses through it. Deserialize itself writes
                        // nothing to TableLogger.
                        tmp.TableLogger.AddTarget(new tabtoy.DebuggerTarget());
                        // Runs after the dictionaries are built and before instance is published.
                        tmp.Preset();
                        // Published only after header check, deserialization and logger setup all
                        // succeeded.
                        instance = tmp;
                    }
                }
                // Either the freshly loaded object or the one from an earlier call.
                return instance;
            }
        }

        private void Preset()
        {

		}

		/// <summary>
		/// Empties all row lists and lookup dictionaries of this object in place. It does not reset
		/// instance, so Instance keeps returning this same, now empty, object and does not reload
		/// the file.
		/// </summary>
		public void Clear()
		{
            // Rows and dictionaries are cleared together. Clearing only the lists would leave
            // lookups returning rows no longer in the lists, and clearing only the dictionaries
            // would make every lookup miss while the lists still hold data.
            Activity.Clear();
            Arenaitem.Clear();
            AutoMail.Clear();
            Boss.Clear();
            Common.Clear();
            Enemy.Clear();
            EnemyGroup.Clear();
            EnemyGroupChallenge.Clear();
            EnemyGroupInfi.Clear();
            EnemyGroupInfiDark.Clear();
            EnemyGroupInfiEiji.Clear();
            EnemyGroupRob.Clear();
            EnemyGroupPortal.Clear();
            Region.Clear();
            RGFBGroup.Clear();
            RGFBLevel.Clear();
            Satellite.Clear();
            SatelliteLevel.Clear();
            SkillMainLevel.Clear();
            Soldier.Clear();
            TowerIn.Clear();
            TowerInLevel.Clear();
            TowerMainLevel.Clear();
            VideoPlayer.Clear();

            // After this every Get...By... call misses, logging unless a fallback is passed, and
            // GetCommon throws because Common is empty. Refilling requires a fresh Deserialize,
            // which rebuilds these dictionaries from the lists.
            _ActivityById.Clear();
            _ArenaitemById.Clear();
            _AutoMailById.Clear();
            _AutoMailByPveLevel.Clear();
            _BossById.Clear();
            _EnemyById.Clear();
            _EnemyGroupById.Clear();
            _EnemyGroupChallengeById.Clear();
            _EnemyGroupInfiById.Clear();
            _EnemyGroupInfiDarkById.Clear();
            _EnemyGroupInfiEijiById.Clear();
            _EnemyGroupRobById.Clear();
            _EnemyGroupPortalById.Clear();
            _RegionById.Clear();
            _RGFBGroupById.Clear();
            _RGFBLevelByLevel.Clear();
            _SatelliteById.Clear();
            _SatelliteByCardItemId.Clear();
            _SatelliteLevelByLevel.Clear();
            _SkillMainLevelByLevel.Clear();
            _SoldierById.Clear();
            _TowerInById.Clear();
            _TowerInLevelByLevel.Clear();
            _TowerMainLevelByLevel.Clear();
            _VideoPlayerById.Clear();

        }

		private static tabtoy.DeserializeHandler<Config> _ConfigDeserializeHandler;
		private static tabtoy.DeserializeHandler<Config> ConfigDeserializeHandler
        {
            get {
                if (_ConfigDeserializeHandler == null)
                {
                    _ConfigDeserializeHandler = Deserialize;
                }
                return _ConfigDeserializeHandler;

            }
        }

        /// <summary>
        /// Reads the top-level stream into ins: each tag selects a table and appends one row read
        /// by that table's handler, and after the stream ends every lookup dictionary is built from
        /// the lists. It expects ins to start empty, either freshly built or after Clear; rows
        /// already present would be indexed again, and their repeated keys would make
        /// Dictionary.Add throw.
        /// </summary>
        public static void Deserialize(Config ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            // ReadTag returning -1 ends the top-level loop. Any other value is matched against the
            // table cases below.
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 // Each case names one table, and each occurrence of its tag adds exactly one row.
                 // A file with 3 Activity tags and 1 Common tag thus yields three Activity rows
                 // and one Common row, in file order. Tags without a case run no branch here.
                 switch(fieldNumber)
                 {
                        // The case values are the tags this class expects in the file. Renumbering
                        // a case without the file matching would send that table's rows nowhere.
                        case 655360:
                                {
                                    // ReadStruct is given the Activity handler, whose delegate
                                    // type ties this tag to the Deserialize(ActivityDefine,
                                    // DataReader) overload further down.
                                    ins.Activity.Add(reader.ReadStruct<ActivityDefine>(ActivityDefineDeserializeHandler));
                                }
                                break;
                        case 655369:
                                {
                                    ins.Arenaitem.Add(reader.ReadStruct<ArenaitemDefine>(ArenaitemDefineDeserializeHandler));
                                }
                                break;
                        case 655372:
                                {
                                    // AutoMail rows read here later feed two dictionaries, by Id
                                    // and by PveLevel.
                                    ins.AutoMail.Add(reader.ReadStruct<AutoMailDefine>(AutoMailDefineDeserializeHandler));
                                }
                                break;
                        case 655373:
                                {
                                    ins.Boss.Add(reader.ReadStruct<BossDefine>(BossDefineDeserializeHandler));
                                }
                                break;
                        case 655388:
                                {
                                    // Common rows are read like the others, but no dictionary is
                                    // built for them below; GetCommon reads this list directly.
                                    ins.Common.Add(reader.ReadStruct<CommonDefine>(CommonDefineDeserializeHandler));
                                }
                                break;
                        case 655395:
                                {
                                    ins.Enemy.Add(reader.ReadStruct<EnemyDefine>(EnemyDefineDeserializeHandler));
                                }
                                break;
                        case 655396:
                                {
                                    ins.EnemyGroup.Add(reader.ReadStruct<EnemyGroupDefine>(EnemyGroupDefineDeserializeHandler));
                                }
                                break;
                        case 655397:
                                {
                                    ins.EnemyGroupChallenge.Add(reader.ReadStruct<EnemyGroupChallengeDefine>(EnemyGroupChallengeDefineDeserializeHandler));
                                }
                                break;
                        case 655398:
                                {
                                    ins.EnemyGroupInfi.Add(reader.ReadStruct<EnemyGroupInfiDefine>(EnemyGroupInfiDefineDeserializeHandler));
                                }
                                break;
                        case 655399:
                                {
                                    ins.EnemyGroupInfiDark.Add(reader.ReadStruct<EnemyGroupInfiDarkDefine>(EnemyGroupInfiDarkDefineDeserializeHandler));
                                }
                                break;
                        case 655400:
                                {
                                    ins.EnemyGroupInfiEiji.Add(reader.ReadStruct<EnemyGroupInfiEijiDefine>(EnemyGroupInfiEijiDefineDeserializeHandler));
                                }
                                break;
                        case 655401:
                                {
                                    // Rob rows have their own handler with the shifted tag layout;
                                    // using another group handler here would map their columns
                                    // wrongly.
                                    ins.EnemyGroupRob.Add(reader.ReadStruct<EnemyGroupRobDefine>(EnemyGroupRobDefineDeserializeHandler));
                                }
                                break;
                        case 655402:
                                {
                                    ins.EnemyGroupPortal.Add(reader.ReadStruct<EnemyGroupPortalDefine>(EnemyGroupPortalDefineDeserializeHandler));
                                }
                                break;
                        // The Region case value is well apart from the neighbouring enemy-group
                        // cases, but any value works as long as it matches the file.
                        case 655500:
                                {
                                    ins.Region.Add(reader.ReadStruct<RegionDefine>(RegionDefineDeserializeHandler));
                                }
                                break;
                        case 655502:
                                {
                                    ins.RGFBGroup.Add(reader.ReadStruct<RGFBGroupDefine>(RGFBGroupDefineDeserializeHandler));
                                }
                                break;
                        // RGFBLevel rows are later keyed by Level, not Id.
                        case 655503:
                                {
                                    ins.RGFBLevel.Add(reader.ReadStruct<RGFBLevelDefine>(RGFBLevelDefineDeserializeHandler));
                                }
                                break;
                        case 655507:
                                {
                                    // Satellite rows are later put into both the Id and the
                                    // CardItemId dictionaries.
                                    ins.Satellite.Add(reader.ReadStruct<SatelliteDefine>(SatelliteDefineDeserializeHandler));
                                }
                                break;
                        case 655511:
                                {
                                    ins.SatelliteLevel.Add(reader.ReadStruct<SatelliteLevelDefine>(SatelliteLevelDefineDeserializeHandler));
                                }
                                break;
                        case 655525:
                                {
                                    ins.SkillMainLevel.Add(reader.ReadStruct<SkillMainLevelDefine>(SkillMainLevelDefineDeserializeHandler));
                                }
                                break;
                        case 655527:
                                {
                                    ins.Soldier.Add(reader.ReadStruct<SoldierDefine>(SoldierDefineDeserializeHandler));
                                }
                                break;
                        case 655539:
                                {
                                    ins.TowerIn.Add(reader.ReadStruct<TowerInDefine>(TowerInDefineDeserializeHandler));
                                }
                                break;
                        case 655541:
                                {
                                    ins.TowerInLevel.Add(reader.ReadStruct<TowerInLevelDefine>(TowerInLevelDefineDeserializeHandler));
                                }
                                break;
                        case 655545:
                                {
                                    ins.TowerMainLevel.Add(reader.ReadStruct<TowerMainLevelDefine>(TowerMainLevelDefineDeserializeHandler));
                                }
                                break;
                        case 655547:
                                {
                                    // Last table case; the loop then asks for the next tag until
                                    // ReadTag returns -1.
                                    ins.VideoPlayer.Add(reader.ReadStruct<VideoPlayerDefine>(VideoPlayerDefineDeserializeHandler));
                                }
                                break;
                }
            }

            // Indexes are built only after the tag loop, so each dictionary sees the complete
            // list. If the file held Activity rows with Id 7 and 9, _ActivityById ends with keys 7
            // and 9 mapped to those same objects.
            for(int i = 0; i <  ins.Activity.Count; ++i)
            {
                var element =  ins.Activity[i];
                // Dictionary.Add throws ArgumentException on a repeated key, so two Activity rows
                // with the same Id abort Deserialize. When called from Instance, that leaves
                // instance null.
                ins._ActivityById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.Arenaitem.Count; ++i)
            {
                var element =  ins.Arenaitem[i];
                ins._ArenaitemById.Add(element.Id, element);
            }


            // AutoMail rows feed two dictionaries from one pass over the list.
            for(int i = 0; i <  ins.AutoMail.Count; ++i)
            {
                var element =  ins.AutoMail[i];
                ins._AutoMailById.Add(element.Id, element);
                // Rows (Id 1, PveLevel 10) and (Id 2, PveLevel 10) pass the Id Add but throw here
                // on the second row, because PveLevel 10 repeats.
                ins._AutoMailByPveLevel.Add(element.PveLevel, element);
            }


            for(int i = 0; i <  ins.Boss.Count; ++i)
            {
                var element =  ins.Boss[i];
                ins._BossById.Add(element.Id, element);
            }

            // Common has no loop among these; its only reader is GetCommon.
            for(int i = 0; i <  ins.Enemy.Count; ++i)
            {
                var element =  ins.Enemy[i];
                ins._EnemyById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.EnemyGroup.Count; ++i)
            {
                var element =  ins.EnemyGroup[i];
                ins._EnemyGroupById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.EnemyGroupChallenge.Count; ++i)
            {
                var element =  ins.EnemyGroupChallenge[i];
                ins._EnemyGroupChallengeById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.EnemyGroupInfi.Count; ++i)
            {
                var element =  ins.EnemyGroupInfi[i];
                ins._EnemyGroupInfiById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.EnemyGroupInfiDark.Count; ++i)
            {
                var element =  ins.EnemyGroupInfiDark[i];
                ins._EnemyGroupInfiDarkById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.EnemyGroupInfiEiji.Count; ++i)
            {
                var element =  ins.EnemyGroupInfiEiji[i];
                ins._EnemyGroupInfiEijiById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.EnemyGroupRob.Count; ++i)
            {
                var element =  ins.EnemyGroupRob[i];
                ins._EnemyGroupRobById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.EnemyGroupPortal.Count; ++i)
            {
                var element =  ins.EnemyGroupPortal[i];
                ins._EnemyGroupPortalById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.Region.Count; ++i)
            {
                var element =  ins.Region[i];
                ins._RegionById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.RGFBGroup.Count; ++i)
            {
                var element =  ins.RGFBGroup[i];
                ins._RGFBGroupById.Add(element.Id, element);
            }
            // Keyed by Level. Rows that never received a Level tag keep the row type's starting
            // value for it, and two such rows would collide here.
            for(int i = 0; i <  ins.RGFBLevel.Count; ++i)
            {
                var element =  ins.RGFBLevel[i];
                // The Level value is the key used by GetRGFBLevelByLevel.
                ins._RGFBLevelByLevel.Add(element.Level, element);
            }

            // Satellite is the second table with two dictionaries built in one pass.
            for(int i = 0; i <  ins.Satellite.Count; ++i)
            {
                var element =  ins.Satellite[i];
                ins._SatelliteById.Add(element.Id, element);
                // The row's Id entry is added before this one, so a repeated CardItemId throws
                // after that row is already in _SatelliteById; when Instance is the caller, the
                // whole partly built object is dropped.
                ins._SatelliteByCardItemId.Add(element.CardItemId, element);
            }
            // The level tables from here on are keyed by Level, each in its own dictionary.
            for(int i = 0; i <  ins.SatelliteLevel.Count; ++i)
            {
                var element =  ins.SatelliteLevel[i];
                ins._SatelliteLevelByLevel.Add(element.Level, element);
            }
            for(int i = 0; i <  ins.SkillMainLevel.Count; ++i)
            {
                var element =  ins.SkillMainLevel[i];
                ins._SkillMainLevelByLevel.Add(element.Level, element);
            }

            for(int i = 0; i <  ins.Soldier.Count; ++i)
            {
                var element =  ins.Soldier[i];
                ins._SoldierById.Add(element.Id, element);
            }


            for(int i = 0; i <  ins.TowerIn.Count; ++i)
            {
                var element =  ins.TowerIn[i];
                ins._TowerInById.Add(element.Id, element);
            }
            for(int i = 0; i <  ins.TowerInLevel.Count; ++i)
            {
                var element =  ins.TowerInLevel[i];
                ins._TowerInLevelByLevel.Add(element.Level, element);
            }
            // TowerMainLevel is keyed by Level, separately from TowerInLevel.
            for(int i = 0; i <  ins.TowerMainLevel.Count; ++i)
            {
                var element =  ins.TowerMainLevel[i];
                ins._TowerMainLevelByLevel.Add(element.Level, element);
            }

            // The last index built; after it Deserialize returns, and Instance attaches the logger
            // target and publishes the object.
            for(int i = 0; i <  ins.VideoPlayer.Count; ++i)
            {
                var element =  ins.VideoPlayer[i];
                // A repeated VideoPlayer Id would throw here, after every other dictionary is
                // already built.
                ins._VideoPlayerById.Add(element.Id, element);
            }

        }
    
		/// <summary>
		/// Static backing field for the cached Activity delegate; it stays null until the first
		/// Activity row is read.
		/// </summary>
		private static tabtoy.DeserializeHandler<ActivityDefine> _ActivityDefineDeserializeHandler;
		/// <summary>
		/// Hands out one cached delegate for the Activity reader. The field is filled on first use
		/// and reused by every later ReadStruct call for Activity rows.
		/// </summary>
		private static tabtoy.DeserializeHandler<ActivityDefine> ActivityDefineDeserializeHandler
        {
            get {
                if (_ActivityDefineDeserializeHandler == null)
                {
                    // Assigning the method group to a DeserializeHandler<ActivityDefine> field
                    // makes overload resolution pick Deserialize(ActivityDefine, DataReader) from
                    // the many methods named Deserialize in this class.
                    _ActivityDefineDeserializeHandler = Deserialize;
                }
                return _ActivityDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills one Activity row: each loop pass takes the next field tag, the switch stores the
		/// value under that tag, and ReadTag returning -1 ends the row. Tag numbers are local to
		/// each record type. 65539 is ActivityType here but RecruitCostMax in the Common reader, so
		/// cases cannot be copied between readers.
		/// </summary>
		public static void Deserialize(ActivityDefine ins, tabtoy.DataReader reader)
        {            
            // Overwritten by the first ReadTag call before it is ever tested.
            int fieldNumber = -1;
            // The loop reads field tags of this row only; -1 marks the end of the row, not of the
            // file.
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 // Tags with no case run nothing in this loop. A repeated scalar tag overwrites
                 // the earlier value, so the last one wins.
                 switch(fieldNumber)
                 {
                        // Each case pairs a tag with one column and one read call, and the read
                        // call has to match how that column is stored.
                        case 65536:
                                {
                                    // Id later becomes the key of _ActivityById. A row without an
                                    // Id tag keeps the row type's starting Id.
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 393217:
                                {
                                    ins.Name = reader.ReadString();
                                }
                                break;
                        case 393218:
                                {
                                    ins.Desc = reader.ReadString();
                                }
                                break;
                        case 65539:
                                {
                                    ins.ActivityType = reader.ReadInt32();
                                }
                                break;
                        case 65540:
                                {
                                    // StartTime and EndTime are stored as raw 32-bit integers; no
                                    // unit or range check is applied here.
                                    ins.StartTime = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    ins.EndTime = reader.ReadInt32();
                                }
                                break;
                        case 65542:
                                {
                                    // List column: each 65542 tag appends one value. Three such
                                    // tags give ReplaceItems three entries in stream order.
                                    ins.ReplaceItems.Add(reader.ReadInt32());
                                }
                                break;
                        case 65543:
                                {
                                    // EndConvert grows the same way, independently of
                                    // ReplaceItems, so the two lists may end up with different
                                    // lengths.
                                    ins.EndConvert.Add(reader.ReadInt32());
                                }
                                break;
                        case 393224:
                                {
                                    // MailTitle and MailContent are strings stored exactly as
                                    // read.
                                    ins.MailTitle = reader.ReadString();
                                }
                                break;
                        case 393225:
                                {
                                    ins.MailContent = reader.ReadString();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the Arenaitem reader, filled on first use.
		/// </summary>
		private static tabtoy.DeserializeHandler<ArenaitemDefine> _ArenaitemDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<ArenaitemDefine> ArenaitemDefineDeserializeHandler
        {
            get {
                if (_ArenaitemDefineDeserializeHandler == null)
                {
                    _ArenaitemDefineDeserializeHandler = Deserialize;
                }
                return _ArenaitemDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Arenaitem rows have just Id and a ReplaceItems list. The same tag 65537 that appends
		/// here sets Sort on Enemy and TowerIn rows.
		/// </summary>
		public static void Deserialize(ArenaitemDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // The Id becomes the key of _ArenaitemById.
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    // Each 65537 tag adds one integer. With no such tag, the list
                                    // keeps whatever the row type starts it with.
                                    ins.ReplaceItems.Add(reader.ReadInt32());
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the AutoMail reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<AutoMailDefine> _AutoMailDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<AutoMailDefine> AutoMailDefineDeserializeHandler
        {
            get {
                if (_AutoMailDefineDeserializeHandler == null)
                {
                    _AutoMailDefineDeserializeHandler = Deserialize;
                }
                return _AutoMailDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an AutoMail row. Id and PveLevel are the two columns the Config dictionaries use,
		/// and Attachment is a list built one tag at a time.
		/// </summary>
		public static void Deserialize(AutoMailDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // Key for _AutoMailById.
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 393217:
                                {
                                    ins.Title = reader.ReadString();
                                }
                                break;
                        case 393218:
                                {
                                    ins.Body = reader.ReadString();
                                }
                                break;
                        case 65539:
                                {
                                    // Each 65539 tag appends one integer to Attachment, in stream
                                    // order.
                                    ins.Attachment.Add(reader.ReadInt32());
                                }
                                break;
                        case 65540:
                                {
                                    // PveLevel becomes the key of _AutoMailByPveLevel; two mails
                                    // ending with the same value make loading throw.
                                    ins.PveLevel = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    // Expire is kept as a plain 32-bit integer with no conversion.
                                    ins.Expire = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                }
                                break;
                        case 65538:
                                {
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the Boss reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<BossDefine> _BossDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<BossDefine> BossDefineDeserializeHandler
        {
            get {
                if (_BossDefineDeserializeHandler == null)
                {
                    _BossDefineDeserializeHandler = Deserialize;
                }
                return _BossDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a Boss row. HP uses ReadInt64, ATK and ATKIncrease use ReadInt32, and
		/// ATKIncreasePer is a float, so each read call must match the column's stored type.
		/// </summary>
		public static void Deserialize(BossDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 393217:
                                {
                                    ins.Name = reader.ReadString();
                                }
                                break;
                        case 393218:
                                {
                                    ins.Desc = reader.ReadString();
                                }
                                break;
                        case 131075:
                                {
                                    // The only 64-bit read in this class; the HP column on Boss
                                    // rows is a long, unlike the float Hp on Enemy rows.
                                    ins.HP = reader.ReadInt64();
                                }
                                break;
                        case 65540:
                                {
                                    // ATK and ATKIncrease are 32-bit integers, while the per-value
                                    // ATKIncreasePer below is a float.
                                    ins.ATK = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    ins.ATKIncrease = reader.ReadInt32();
                                }
                                break;
                        case 327686:
                                {
                                    // Tag 327686 sets ATKIncreasePer here but ShieldOpen in the
                                    // Common reader, which shows again that tags are local to each
                                    // reader.
                                    ins.ATKIncreasePer = reader.ReadFloat();
                                }
                                break;
                        case 65543:
                                {
                                    ins.LevelMax = reader.ReadInt32();
                                }
                                break;
                        case 65544:
                                {
                                    ins.StartTime = reader.ReadInt32();
                                }
                                break;
                        case 65545:
                                {
                                    ins.Duration = reader.ReadInt32();
                                }
                                break;
                        case 393226:
                                {
                                    ins.BigIcon = reader.ReadString();
                                }
                                break;
                        case 393227:
                                {
                                    ins.Icon = reader.ReadString();
                                }
                                break;
                        case 65548:
                                {
                                    // AttackReward collects integers, one per 65548 tag.
                                    ins.AttackReward.Add(reader.ReadInt32());
                                }
                                break;
                        case 327693:
                                {
                                    // Troops and Params collect floats, each growing by one entry
                                    // per matching tag.
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 393230:
                                {
                                    ins.Scene = reader.ReadString();
                                }
                                break;
                        case 393231:
                                {
                                    ins.Model = reader.ReadString();
                                }
                                break;
                        case 327696:
                                {
                                    // Params is the last Boss column; any later tag with no case
                                    // is ignored by this switch.
                                    ins.Params.Add(reader.ReadFloat());
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the Common reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<CommonDefine> _CommonDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<CommonDefine> CommonDefineDeserializeHandler
        {
            get {
                if (_CommonDefineDeserializeHandler == null)
                {
                    _CommonDefineDeserializeHandler = Deserialize;
                }
                return _CommonDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Reads the single settings row kept in Common. This reader has by far the most cases;
		/// each tag sets one column or appends to one list, and a column whose tag is missing from
		/// the row keeps whatever value the CommonDefine type starts with.
		/// </summary>
		public static void Deserialize(CommonDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        // String list: each 393216 tag appends one string, so AssetsEffect ends
                        // with as many entries as there were tags, in stream order.
                        case 393216:
                                {
                                    ins.AssetsEffect.Add(reader.ReadString());
                                }
                                break;
                        case 65537:
                                {
                                    // RecruitCost, RecruitCostAddition, RecruitCostMax and
                                    // RecruitGridMax are independent scalar columns; nothing here
                                    // checks that one stays below another.
                                    ins.RecruitCost = reader.ReadInt32();
                                }
                                break;
                        case 65538:
                                {
                                    ins.RecruitCostAddition = reader.ReadInt32();
                                }
                                break;
                        case 65539:
                                {
                                    ins.RecruitCostMax = reader.ReadInt32();
                                }
                                break;
                        case 65540:
                                {
                                    ins.RecruitGridMax = reader.ReadInt32();
                                }
                                break;
                        case 327685:
                                {
                                    ins.TowerHeight.Add(reader.ReadFloat());
                                }
                                break;
                        case 327686:
                                {
                                    // ShieldOpen is read as a float, while ShieldClose, ShieldInit
                                    // and ShieldInitMax next to it are 32-bit integers.
                                    ins.ShieldOpen = reader.ReadFloat();
                                }
                                break;
                        case 65543:
                                {
                                    ins.ShieldClose = reader.ReadInt32();
                                }
                                break;
                        case 65544:
                                {
                                    ins.ShieldInit = reader.ReadInt32();
                                }
                                break;
                        case 65545:
                                {
                                    ins.ShieldInitMax = reader.ReadInt32();
                                }
                                break;
                        case 327690:
                                {
                                    // The two soldier radii and ForcefieldSize are floats stored
                                    // as read, without range checks.
                                    ins.MeleeSoldierRadius = reader.ReadFloat();
                                }
                                break;
                        case 327691:
                                {
                                    ins.RangeSoldierRadius = reader.ReadFloat();
                                }
                                break;
                        case 327692:
                                {
                                    ins.ForcefieldSize = reader.ReadFloat();
                                }
                                break;
                        case 327693:
                                {
                                    // IdlegGroups collects floats, while the many ...GroupCount
                                    // lists that follow collect 32-bit integers.
                                    ins.IdlegGroups.Add(reader.ReadFloat());
                                }
                                break;
                        case 65550:
                                {
                                    ins.DailyTaskGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65551:
                                {
                                    ins.PassExtraRewards.Add(reader.ReadInt32());
                                }
                                break;
                        case 65552:
                                {
                                    ins.PassExtraRewardsScore = reader.ReadInt32();
                                }
                                break;
                        case 65553:
                                {
                                    // PassExtraRewards, PassExtraRewardsScore and
                                    // PassExtraRewardsCount arrive as separate tags; this reader
                                    // does not check that the list length and the count agree.
                                    ins.PassExtraRewardsCount = reader.ReadInt32();
                                }
                                break;
                        case 65554:
                                {
                                    ins.PassScoreCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 327699:
                                {
                                    ins.Crit = reader.ReadFloat();
                                }
                                break;
                        case 65556:
                                {
                                    ins.StarChestQuality.Add(reader.ReadInt32());
                                }
                                break;
                        case 65557:
                                {
                                    ins.TowerInQuaLevelAddition.Add(reader.ReadInt32());
                                }
                                break;
                        case 65558:
                                {
                                    ins.TowerInStarLevelAddition.Add(reader.ReadInt32());
                                }
                                break;
                        case 327703:
                                {
                                    ins.TowerInStarLevelAdditionPer.Add(reader.ReadFloat());
                                }
                                break;
                        case 327704:
                                {
                                    ins.SoldierStarLevelAdditionPer.Add(reader.ReadFloat());
                                }
                                break;
                        case 65561:
                                {
                                    ins.HeroQuaLevelAddition.Add(reader.ReadInt32());
                                }
                                break;
                        case 327706:
                                {
                                    ins.HealRate = reader.ReadFloat();
                                }
                                break;
                        case 327707:
                                {
                                    ins.ShieldRate = reader.ReadFloat();
                                }
                                break;
                        case 65564:
                                {
                                    ins.MainTowerGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65565:
                                {
                                    ins.TowerInGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65566:
                                {
                                    ins.SkillMainGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65567:
                                {
                                    ins.StarBuildGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65568:
                                {
                                    ins.ShipGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65569:
                                {
                                    ins.MergeGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65570:
                                {
                                    ins.HeroGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65571:
                                {
                                    ins.ZhiMingGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65572:
                                {
                                    ins.KuangWuGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65573:
                                {
                                    ins.TiLianGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65574:
                                {
                                    ins.BossZhanGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65575:
                                {
                                    ins.ShouCangGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65576:
                                {
                                    ins.XingZhanGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65577:
                                {
                                    ins.CommanderGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65578:
                                {
                                    ins.MegaMonsterGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65579:
                                {
                                    ins.GridOutSideInit = reader.ReadInt32();
                                }
                                break;
                        case 65580:
                                {
                                    ins.GridOutSideMax = reader.ReadInt32();
                                }
                                break;
                        case 65581:
                                {
                                    ins.GridOutSidePiece = reader.ReadInt32();
                                }
                                break;
                        case 65582:
                                {
                                    ins.RobRefreshTime = reader.ReadInt32();
                                }
                                break;
                        case 65583:
                                {
                                    ins.RobMaxCount = reader.ReadInt32();
                                }
                                break;
                        case 65584:
                                {
                                    ins.RobEscapeTime = reader.ReadInt32();
                                }
                                break;
                        case 65585:
                                {
                                    ins.BattleTime = reader.ReadInt32();
                                }
                                break;
                        case 65586:
                                {
                                    ins.DiLeiTime = reader.ReadInt32();
                                }
                                break;
                        case 65587:
                                {
                                    ins.ShuShuUIClick.Add(reader.ReadInt32());
                                }
                                break;
                        case 65588:
                                {
                                    ins.KuangChuanSuiPian = reader.ReadInt32();
                                }
                                break;
                        case 65589:
                                {
                                    ins.YunShiReward.Add(reader.ReadInt32());
                                }
                                break;
                        case 393270:
                                {
                                    // Per-platform text columns such as these are read like any
                                    // other string column; this class does not pick between them.
                                    ins.FeedBack_IOS_elnoro = reader.ReadString();
                                }
                                break;
                        case 393271:
                                {
                                    ins.FeedBack_ANDROID_elnoro = reader.ReadString();
                                }
                                break;
                        case 393272:
                                {
                                    ins.storeURL_IOS_elnoro = reader.ReadString();
                                }
                                break;
                        case 393273:
                                {
                                    ins.storeURL_ANDROID_elnoro = reader.ReadString();
                                }
                                break;
                        case 393274:
                                {
                                    // PrivacyPolicy is a single string column, unlike the string
                                    // lists elsewhere on this row.
                                    ins.PrivacyPolicy = reader.ReadString();
                                }
                                break;
                        case 65595:
                                {
                                    ins.ADTowerCount = reader.ReadInt32();
                                }
                                break;
                        case 65596:
                                {
                                    ins.ADTowerInterval = reader.ReadInt32();
                                }
                                break;
                        case 65597:
                                {
                                    ins.ADTowerNumber = reader.ReadInt32();
                                }
                                break;
                        case 65598:
                                {
                                    ins.ShipSpeedTime = reader.ReadInt32();
                                }
                                break;
                        case 65599:
                                {
                                    ins.ShipSpeedGems.Add(reader.ReadInt32());
                                }
                                break;
                        case 327744:
                                {
                                    ins.ADDraggerSpeedMul = reader.ReadFloat();
                                }
                                break;
                        case 65601:
                                {
                                    ins.ADDraggerSpeedTime = reader.ReadInt32();
                                }
                                break;
                        case 65602:
                                {
                                    ins.ADDraggerSpeedInterval = reader.ReadInt32();
                                }
                                break;
                        case 327747:
                                {
                                    ins.ADRefinerySpeedMul = reader.ReadFloat();
                                }
                                break;
                        case 65604:
                                {
                                    ins.ADRefinerySpeedTime = reader.ReadInt32();
                                }
                                break;
                        case 65605:
                                {
                                    ins.ADRefinerySpeedInterval = reader.ReadInt32();
                                }
                                break;
                        case 65606:
                                {
                                    ins.TimeItemRefreshCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65607:
                                {
                                    ins.EventShopOpenTime.Add(reader.ReadInt32());
                                }
                                break;
                        case 65608:
                                {
                                    ins.EventShopCostItem = reader.ReadInt32();
                                }
                                break;
                        case 65609:
                                {
                                    ins.AdItemAward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65610:
                                {
                                    ins.AdItemCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65611:
                                {
                                    ins.AdItemInterval = reader.ReadInt32();
                                }
                                break;
                        case 65612:
                                {
                                    ins.ADIntervalGlobal = reader.ReadInt32();
                                }
                                break;
                        case 65613:
                                {
                                    ins.InsertADBattleCount = reader.ReadInt32();
                                }
                                break;
                        case 65614:
                                {
                                    ins.InsertADUnlock = reader.ReadInt32();
                                }
                                break;
                        case 65615:
                                {
                                    ins.PlayerNameCharLen = reader.ReadInt32();
                                }
                                break;
                        case 65616:
                                {
                                    ins.GuildCreateCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65617:
                                {
                                    ins.GuildNameCharLen = reader.ReadInt32();
                                }
                                break;
                        case 65618:
                                {
                                    ins.GuildNoticeCharLen = reader.ReadInt32();
                                }
                                break;
                        case 65619:
                                {
                                    ins.GuildRecuitCharLen = reader.ReadInt32();
                                }
                                break;
                        case 65620:
                                {
                                    ins.GuildRecommendMax = reader.ReadInt32();
                                }
                                break;
                        case 65621:
                                {
                                    ins.GuildApplyMax = reader.ReadInt32();
                                }
                                break;
                        case 65622:
                                {
                                    ins.GuildMemberCount = reader.ReadInt32();
                                }
                                break;
                        case 65623:
                                {
                                    ins.ChatCharLen = reader.ReadInt32();
                                }
                                break;
                        case 65624:
                                {
                                    ins.CampRecommendReward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65625:
                                {
                                    ins.PlanteWarTiliMax = reader.ReadInt32();
                                }
                                break;
                        case 65626:
                                {
                                    ins.PlanteWarTiliCD = reader.ReadInt32();
                                }
                                break;
                        case 65627:
                                {
                                    ins.PlanteWarTiliFree = reader.ReadInt32();
                                }
                                break;
                        case 65628:
                                {
                                    ins.PlanteWarTiliAD = reader.ReadInt32();
                                }
                                break;
                        case 65629:
                                {
                                    ins.PlanteWarTiliADInterval = reader.ReadInt32();
                                }
                                break;
                        case 65630:
                                {
                                    ins.PlanteWarTiliCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 327775:
                                {
                                    ins.PlanteWarGetPercent = reader.ReadFloat();
                                }
                                break;
                        case 327776:
                                {
                                    ins.PlanteWarLosePercent = reader.ReadFloat();
                                }
                                break;
                        case 327777:
                                {
                                    ins.TalentCombatLevel1.Add(reader.ReadFloat());
                                }
                                break;
                        case 327778:
                                {
                                    ins.TalentCombatStar1 = reader.ReadFloat();
                                }
                                break;
                        case 327779:
                                {
                                    ins.TalentCombatLevel2.Add(reader.ReadFloat());
                                }
                                break;
                        case 327780:
                                {
                                    ins.TalentCombatStar2 = reader.ReadFloat();
                                }
                                break;
                        case 327781:
                                {
                                    ins.TalentCombatLevel3.Add(reader.ReadFloat());
                                }
                                break;
                        case 327782:
                                {
                                    ins.TalentCombatStar3 = reader.ReadFloat();
                                }
                                break;
                        case 65639:
                                {
                                    ins.PlanteWarSearch1CD = reader.ReadInt32();
                                }
                                break;
                        case 65640:
                                {
                                    ins.PlanteWarCycle = reader.ReadInt32();
                                }
                                break;
                        case 65641:
                                {
                                    ins.ShenQiChestQuality.Add(reader.ReadInt32());
                                }
                                break;
                        case 327786:
                                {
                                    ins.ShenQiProb = reader.ReadFloat();
                                }
                                break;
                        case 65643:
                                {
                                    ins.BossBattleCount = reader.ReadInt32();
                                }
                                break;
                        case 65644:
                                {
                                    ins.BossBuyCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65645:
                                {
                                    ins.ChangeNameCost = reader.ReadInt32();
                                }
                                break;
                        case 327790:
                                {
                                    ins.PVPAtkFix = reader.ReadFloat();
                                }
                                break;
                        case 65647:
                                {
                                    ins.ZuoBiChuLiEnable = reader.ReadInt32();
                                }
                                break;
                        case 65648:
                                {
                                    ins.ZuoBiChuLi.Add(reader.ReadInt32());
                                }
                                break;
                        case 65649:
                                {
                                    ins.GuildExp1Day = reader.ReadInt32();
                                }
                                break;
                        case 65650:
                                {
                                    ins.EffectLimit.Add(reader.ReadInt32());
                                }
                                break;
                        case 393331:
                                {
                                    ins.EffectList.Add(reader.ReadString());
                                }
                                break;
                        case 65652:
                                {
                                    ins.ShenShengZhiGuangTime = reader.ReadInt32();
                                }
                                break;
                        case 65653:
                                {
                                    ins.ShenShengZhiGuangScore = reader.ReadInt32();
                                }
                                break;
                        case 65654:
                                {
                                    ins.ShenShengZhiGuangSelfScore = reader.ReadInt32();
                                }
                                break;
                        case 65655:
                                {
                                    ins.BaoXianXiangMin = reader.ReadInt32();
                                }
                                break;
                        case 65656:
                                {
                                    ins.BaoXianXiangMax = reader.ReadInt32();
                                }
                                break;
                        case 65657:
                                {
                                    ins.BaoXianXiangMul = reader.ReadInt32();
                                }
                                break;
                        case 65658:
                                {
                                    ins.BaoxianXiangMaxStage = reader.ReadInt32();
                                }
                                break;
                        case 65659:
                                {
                                    ins.UFOShopItem.Add(reader.ReadInt32());
                                }
                                break;
                        case 327804:
                                {
                                    ins.UFOShopOpen.Add(reader.ReadFloat());
                                }
                                break;
                        case 65661:
                                {
                                    ins.SeasonTime.Add(reader.ReadInt32());
                                }
                                break;
                        case 65662:
                                {
                                    ins.SoftTipsBattle = reader.ReadInt32();
                                }
                                break;
                        case 65663:
                                {
                                    ins.SoftTipsChoose = reader.ReadInt32();
                                }
                                break;
                        case 65664:
                                {
                                    ins.SoftTipsDeploy = reader.ReadInt32();
                                }
                                break;
                        case 65665:
                                {
                                    ins.SoftTipsMerge = reader.ReadInt32();
                                }
                                break;
                        case 65666:
                                {
                                    ins.SoftTipsAward = reader.ReadInt32();
                                }
                                break;
                        case 65667:
                                {
                                    ins.SoftTipsEdit = reader.ReadInt32();
                                }
                                break;
                        case 65668:
                                {
                                    ins.SoftTipsUpgrade = reader.ReadInt32();
                                }
                                break;
                        case 65669:
                                {
                                    ins.SoftTipsUnlockBase = reader.ReadInt32();
                                }
                                break;
                        case 65670:
                                {
                                    ins.SoftTipsBuy = reader.ReadInt32();
                                }
                                break;
                        case 65671:
                                {
                                    ins.SoftTipsUnlockTower = reader.ReadInt32();
                                }
                                break;
                        case 65672:
                                {
                                    ins.SoftTipsUpgradeTower = reader.ReadInt32();
                                }
                                break;
                        case 65673:
                                {
                                    ins.SoftTipsSkill = reader.ReadInt32();
                                }
                                break;
                        case 65674:
                                {
                                    ins.SoftTipsUnlockMainTower = reader.ReadInt32();
                                }
                                break;
                        case 65675:
                                {
                                    ins.SoftTipsBattleRed = reader.ReadInt32();
                                }
                                break;
                        case 65676:
                                {
                                    ins.AccountBindAward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65677:
                                {
                                    ins.StarWarAwardUer1.Add(reader.ReadInt32());
                                }
                                break;
                        case 65678:
                                {
                                    ins.StarWarAwardUer2.Add(reader.ReadInt32());
                                }
                                break;
                        case 65679:
                                {
                                    ins.StarWarAwardUer3.Add(reader.ReadInt32());
                                }
                                break;
                        case 65680:
                                {
                                    ins.StarWarAwardGuild1.Add(reader.ReadInt32());
                                }
                                break;
                        case 65681:
                                {
                                    ins.StarWarAwardGuild2.Add(reader.ReadInt32());
                                }
                                break;
                        case 65682:
                                {
                                    ins.StarWarAwardGuild3.Add(reader.ReadInt32());
                                }
                                break;
                        case 65683:
                                {
                                    ins.PVPNoFlyTowerIn.Add(reader.ReadInt32());
                                }
                                break;
                        case 65684:
                                {
                                    ins.PVPNoFlySummon.Add(reader.ReadInt32());
                                }
                                break;
                        case 65685:
                                {
                                    ins.PVPNoFlyTowerMain.Add(reader.ReadInt32());
                                }
                                break;
                        case 65686:
                                {
                                    ins.PVPNoFlyHero.Add(reader.ReadInt32());
                                }
                                break;
                        case 458903:
                                {
                                    // Boolean columns go through ReadBool; ShowServerList is the
                                    // first of several such switches on the Common row.
                                    ins.ShowServerList = reader.ReadBool();
                                }
                                break;
                        case 65688:
                                {
                                    ins.CampChatCost = reader.ReadInt32();
                                }
                                break;
                        case 65689:
                                {
                                    ins.CampChatCharLen = reader.ReadInt32();
                                }
                                break;
                        case 65690:
                                {
                                    ins.CampChatTopTime = reader.ReadInt32();
                                }
                                break;
                        case 65691:
                                {
                                    ins.CampChatBuy.Add(reader.ReadInt32());
                                }
                                break;
                        case 65692:
                                {
                                    ins.AutoBind = reader.ReadInt32();
                                }
                                break;
                        case 65693:
                                {
                                    ins.GlobalChatOpen = reader.ReadInt32();
                                }
                                break;
                        case 65694:
                                {
                                    ins.GlobalChatBlackList.Add(reader.ReadInt32());
                                }
                                break;
                        case 458911:
                                {
                                    ins.IOSGiftCodeSwitch = reader.ReadBool();
                                }
                                break;
                        case 458912:
                                {
                                    ins.IOSBindAwardSwitch = reader.ReadBool();
                                }
                                break;
                        case 458913:
                                {
                                    ins.RateButSwitch = reader.ReadBool();
                                }
                                break;
                        case 327842:
                                {
                                    ins.TopCampBuff = reader.ReadFloat();
                                }
                                break;
                        case 65699:
                                {
                                    ins.TicketItemRefreshCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65700:
                                {
                                    ins.MiniPassScoreCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65701:
                                {
                                    ins.MiniPassExtraRewards.Add(reader.ReadInt32());
                                }
                                break;
                        case 65702:
                                {
                                    ins.MiniPassExtraRewardsScore = reader.ReadInt32();
                                }
                                break;
                        case 65703:
                                {
                                    ins.MiniPassExtraRewardsCount = reader.ReadInt32();
                                }
                                break;
                        case 65704:
                                {
                                    ins.TowerInMaxStar = reader.ReadInt32();
                                }
                                break;
                        case 65705:
                                {
                                    ins.CommanderStarMax = reader.ReadInt32();
                                }
                                break;
                        case 65706:
                                {
                                    ins.CommanderToCardNumber = reader.ReadInt32();
                                }
                                break;
                        case 65707:
                                {
                                    ins.TimeRiverAwardTime.Add(reader.ReadInt32());
                                }
                                break;
                        case 65708:
                                {
                                    ins.TimeRiverAward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65709:
                                {
                                    ins.TimeRiverShowMax = reader.ReadInt32();
                                }
                                break;
                        case 65710:
                                {
                                    ins.DNAAward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65711:
                                {
                                    ins.CommanderRebuildCardCost = reader.ReadInt32();
                                }
                                break;
                        case 65712:
                                {
                                    ins.CommanderRebuildQua2.Add(reader.ReadInt32());
                                }
                                break;
                        case 65713:
                                {
                                    ins.CommanderRebuildQua3.Add(reader.ReadInt32());
                                }
                                break;
                        case 65714:
                                {
                                    ins.CommanderRebuildQua4.Add(reader.ReadInt32());
                                }
                                break;
                        case 65715:
                                {
                                    ins.TimeDoorQuaWeight.Add(reader.ReadInt32());
                                }
                                break;
                        case 65716:
                                {
                                    ins.TimeDoorSuperQuaWeight.Add(reader.ReadInt32());
                                }
                                break;
                        case 65717:
                                {
                                    ins.TimeDoorSpeaCount = reader.ReadInt32();
                                }
                                break;
                        case 65718:
                                {
                                    ins.TimeDoorSuperSpeaCount = reader.ReadInt32();
                                }
                                break;
                        case 65719:
                                {
                                    ins.CommanderZhuFuCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65720:
                                {
                                    // The name is kept as the row type spells it; the column is a
                                    // plain integer list, and no particular number of entries is
                                    // enforced here.
                                    ins.BuyStarMinMAx.Add(reader.ReadInt32());
                                }
                                break;
                        case 65721:
                                {
                                    ins.BuyStarCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65722:
                                {
                                    ins.Day30ReSignInCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65723:
                                {
                                    ins.PlanteWar3rdNumber.Add(reader.ReadInt32());
                                }
                                break;
                        case 65724:
                                {
                                    ins.PlanteWar3rdCycle = reader.ReadInt32();
                                }
                                break;
                        case 65725:
                                {
                                    ins.BuyStarCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65726:
                                {
                                    ins.LastChallengeCount = reader.ReadInt32();
                                }
                                break;
                        case 65727:
                                {
                                    ins.ResolutionSet.Add(reader.ReadInt32());
                                }
                                break;
                        case 65728:
                                {
                                    ins.InfiWarTiliMax = reader.ReadInt32();
                                }
                                break;
                        case 65729:
                                {
                                    ins.InfiWarTiliCD = reader.ReadInt32();
                                }
                                break;
                        case 65730:
                                {
                                    ins.WeelOdds.Add(reader.ReadInt32());
                                }
                                break;
                        case 65731:
                                {
                                    ins.WeelBet = reader.ReadInt32();
                                }
                                break;
                        case 65732:
                                {
                                    ins.WeelBetOnce.Add(reader.ReadInt32());
                                }
                                break;
                        case 65733:
                                {
                                    ins.ActivityPassExtraRewards.Add(reader.ReadInt32());
                                }
                                break;
                        case 65734:
                                {
                                    ins.ActivityPassExtraRewardsScore = reader.ReadInt32();
                                }
                                break;
                        case 65735:
                                {
                                    ins.ActivityPassExtraRewardsCount = reader.ReadInt32();
                                }
                                break;
                        case 65736:
                                {
                                    ins.ActivityAchivementGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65737:
                                {
                                    ins.WareHouseItems.Add(reader.ReadInt32());
                                }
                                break;
                        case 327882:
                                {
                                    ins.FreezeTimeDiminishing.Add(reader.ReadFloat());
                                }
                                break;
                        case 65739:
                                {
                                    ins.MiniTimeRiverAwardTime.Add(reader.ReadInt32());
                                }
                                break;
                        case 65740:
                                {
                                    ins.MiniTimeRiverAward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65741:
                                {
                                    ins.MiniTimeRiverShowMax = reader.ReadInt32();
                                }
                                break;
                        case 65742:
                                {
                                    ins.Wpush = reader.ReadInt32();
                                }
                                break;
                        case 458959:
                                {
                                    ins.ForcedGuide = reader.ReadBool();
                                }
                                break;
                        case 65744:
                                {
                                    ins.ShareRewardUnit.Add(reader.ReadInt32());
                                }
                                break;
                        case 65745:
                                {
                                    ins.ShareRewardShenqi.Add(reader.ReadInt32());
                                }
                                break;
                        case 65746:
                                {
                                    ins.ShareRewardCommander.Add(reader.ReadInt32());
                                }
                                break;
                        case 65747:
                                {
                                    ins.MonsterPlanetSupplyCount = reader.ReadInt32();
                                }
                                break;
                        case 65748:
                                {
                                    ins.MonsterPlanetSupplyMax = reader.ReadInt32();
                                }
                                break;
                        case 65749:
                                {
                                    ins.MonsterPlanetSupplyInval = reader.ReadInt32();
                                }
                                break;
                        case 65750:
                                {
                                    ins.MonsterPlanetCollectTimeDay = reader.ReadInt32();
                                }
                                break;
                        case 65751:
                                {
                                    ins.MonsterPlanetCollectTimeDayMax = reader.ReadInt32();
                                }
                                break;
                        case 65752:
                                {
                                    ins.MonsterPlanetCollectProductTime = reader.ReadInt32();
                                }
                                break;
                        case 65753:
                                {
                                    ins.MonsterPlanetCollectTime = reader.ReadInt32();
                                }
                                break;
                        case 327898:
                                {
                                    ins.MonsterPlanetMineCombats.Add(reader.ReadFloat());
                                }
                                break;
                        case 65755:
                                {
                                    ins.Activity3PassExtraRewards.Add(reader.ReadInt32());
                                }
                                break;
                        case 65756:
                                {
                                    ins.Activity3PassExtraRewardsScore = reader.ReadInt32();
                                }
                                break;
                        case 65757:
                                {
                                    ins.Activity3PassExtraRewardsCount = reader.ReadInt32();
                                }
                                break;
                        case 65758:
                                {
                                    ins.Activity3AchivementGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65759:
                                {
                                    ins.Activity3WoodProb.Add(reader.ReadInt32());
                                }
                                break;
                        case 65760:
                                {
                                    ins.Activity3Market.Add(reader.ReadInt32());
                                }
                                break;
                        case 65761:
                                {
                                    ins.Activity3BugsCount = reader.ReadInt32();
                                }
                                break;
                        case 65762:
                                {
                                    ins.ADshopRefreshCount = reader.ReadInt32();
                                }
                                break;
                        case 65763:
                                {
                                    ins.AD30DayCheckIn = reader.ReadInt32();
                                }
                                break;
                        case 65764:
                                {
                                    ins.ADBossRushCount = reader.ReadInt32();
                                }
                                break;
                        case 393445:
                                {
                                    // ADPVEendReward is a string list, so its entries are appended
                                    // as text rather than numbers.
                                    ins.ADPVEendReward.Add(reader.ReadString());
                                }
                                break;
                        case 65766:
                                {
                                    ins.PopSize.Add(reader.ReadInt32());
                                }
                                break;
                        case 65767:
                                {
                                    ins.PopSizeUI.Add(reader.ReadInt32());
                                }
                                break;
                        case 65768:
                                {
                                    ins.PopNumber.Add(reader.ReadInt32());
                                }
                                break;
                        case 65769:
                                {
                                    ins.PopBetOnce.Add(reader.ReadInt32());
                                }
                                break;
                        case 65770:
                                {
                                    ins.Activity4PassExtraRewards.Add(reader.ReadInt32());
                                }
                                break;
                        case 65771:
                                {
                                    ins.Activity4PassExtraRewardsScore = reader.ReadInt32();
                                }
                                break;
                        case 65772:
                                {
                                    ins.Activity4PassExtraRewardsCount = reader.ReadInt32();
                                }
                                break;
                        case 65773:
                                {
                                    ins.Activity4AchivementGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65774:
                                {
                                    ins.PopPowerMax = reader.ReadInt32();
                                }
                                break;
                        case 65775:
                                {
                                    ins.PopPowerRate = reader.ReadInt32();
                                }
                                break;
                        case 65776:
                                {
                                    ins.PopBetMax = reader.ReadInt32();
                                }
                                break;
                        case 65777:
                                {
                                    ins.PopOdds.Add(reader.ReadInt32());
                                }
                                break;
                        case 65778:
                                {
                                    ins.PopPowerNum = reader.ReadInt32();
                                }
                                break;
                        case 65779:
                                {
                                    ins.Activity4Market.Add(reader.ReadInt32());
                                }
                                break;
                        case 458996:
                                {
                                    // This Boolean column shares its name with the VideoPlayer
                                    // table list on Config but is unrelated to it; it is set on
                                    // the Common row only.
                                    ins.VideoPlayer = reader.ReadBool();
                                }
                                break;
                        case 65781:
                                {
                                    ins.RedPacketChatLen = reader.ReadInt32();
                                }
                                break;
                        case 65782:
                                {
                                    ins.RedPacketGreetingLen = reader.ReadInt32();
                                }
                                break;
                        case 393463:
                                {
                                    ins.Activity3Music = reader.ReadString();
                                }
                                break;
                        case 393464:
                                {
                                    ins.Activity4Music = reader.ReadString();
                                }
                                break;
                        case 65785:
                                {
                                    ins.StarChestAD.Add(reader.ReadInt32());
                                }
                                break;
                        case 65786:
                                {
                                    ins.ShenQiChestAD.Add(reader.ReadInt32());
                                }
                                break;
                        case 65787:
                                {
                                    ins.TimeDoorChestAD.Add(reader.ReadInt32());
                                }
                                break;
                        case 65788:
                                {
                                    ins.AutoMergeAD.Add(reader.ReadInt32());
                                }
                                break;
                        case 65789:
                                {
                                    ins.PayRefineryNumber = reader.ReadInt32();
                                }
                                break;
                        case 65790:
                                {
                                    ins.FakerGameRewards.Add(reader.ReadInt32());
                                }
                                break;
                        case 65791:
                                {
                                    ins.FakerGameGemMax = reader.ReadInt32();
                                }
                                break;
                        case 459008:
                                {
                                    ins.FakerGameOpen = reader.ReadBool();
                                }
                                break;
                        case 65793:
                                {
                                    ins.PlantEfficiency = reader.ReadInt32();
                                }
                                break;
                        case 393474:
                                {
                                    ins.EventTask3DayIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393475:
                                {
                                    ins.EventLoopPayIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393476:
                                {
                                    ins.EventLoopAddupIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393477:
                                {
                                    ins.EventLoopShopIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393478:
                                {
                                    ins.EventLoopBuyIcon.Add(reader.ReadString());
                                }
                                break;
                        case 65799:
                                {
                                    ins.TheGiantAppear = reader.ReadInt32();
                                }
                                break;
                        case 65800:
                                {
                                    ins.TheGiantTipsUnlock = reader.ReadInt32();
                                }
                                break;
                        case 65801:
                                {
                                    ins.TheGiantUnlock = reader.ReadInt32();
                                }
                                break;
                        case 65802:
                                {
                                    ins.CardUpgradeMax = reader.ReadInt32();
                                }
                                break;
                        case 65803:
                                {
                                    ins.LevelUpMin.Add(reader.ReadInt32());
                                }
                                break;
                        case 65804:
                                {
                                    ins.TowerLevelInterval.Add(reader.ReadInt32());
                                }
                                break;
                        case 327949:
                                {
                                    // TowerInQuaModulus and TowerInQuaStraModulus collect floats,
                                    // one entry per tag.
                                    ins.TowerInQuaModulus.Add(reader.ReadFloat());
                                }
                                break;
                        case 327950:
                                {
                                    ins.TowerInQuaStraModulus.Add(reader.ReadFloat());
                                }
                                break;
                        case 65807:
                                {
                                    ins.TowerInPacCD = reader.ReadInt32();
                                }
                                break;
                        case 65808:
                                {
                                    ins.TowerInPacUnlock = reader.ReadInt32();
                                }
                                break;
                        case 65809:
                                {
                                    ins.TowerInCardPacUnlock.Add(reader.ReadInt32());
                                }
                                break;
                        case 65810:
                                {
                                    ins.TowerInPacTime = reader.ReadInt32();
                                }
                                break;
                        case 65811:
                                {
                                    ins.TowerInCardPacTime.Add(reader.ReadInt32());
                                }
                                break;
                        case 65812:
                                {
                                    ins.ADEventOpen.Add(reader.ReadInt32());
                                }
                                break;
                        case 65813:
                                {
                                    ins.BaoxianXiangResetTime = reader.ReadInt32();
                                }
                                break;
                        case 65814:
                                {
                                    ins.BaoxianXiangSpeedMul = reader.ReadInt32();
                                }
                                break;
                        case 65815:
                                {
                                    ins.TowerMainLevelInterval.Add(reader.ReadInt32());
                                }
                                break;
                        case 65816:
                                {
                                    ins.SkillLevelInterval.Add(reader.ReadInt32());
                                }
                                break;
                        case 65817:
                                {
                                    ins.HeroLevelInterval.Add(reader.ReadInt32());
                                }
                                break;
                        case 393498:
                                {
                                    ins.EventAD7DayIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393499:
                                {
                                    ins.TimePacIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393500:
                                {
                                    ins.PacIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393501:
                                {
                                    ins.FuZengXiaoFei.Add(reader.ReadString());
                                }
                                break;
                        case 393502:
                                {
                                    ins.UIActivityIcon.Add(reader.ReadString());
                                }
                                break;
                        case 393503:
                                {
                                    ins.PacLoop.Add(reader.ReadString());
                                }
                                break;
                        case 393504:
                                {
                                    ins.PacLine.Add(reader.ReadString());
                                }
                                break;
                        case 65825:
                                {
                                    ins.PortalMaxPower = reader.ReadInt32();
                                }
                                break;
                        case 65826:
                                {
                                    ins.PortalBuyPowerNunber = reader.ReadInt32();
                                }
                                break;
                        case 65827:
                                {
                                    ins.PortalRewardNunber.Add(reader.ReadInt32());
                                }
                                break;
                        case 65828:
                                {
                                    ins.PortalBattleCount = reader.ReadInt32();
                                }
                                break;
                        case 65829:
                                {
                                    ins.PortalBuyCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 327974:
                                {
                                    ins.ClimbTowerPowerLimit = reader.ReadFloat();
                                }
                                break;
                        case 327975:
                                {
                                    ins.PvpCheat = reader.ReadFloat();
                                }
                                break;
                        case 65832:
                                {
                                    ins.PVPTiliMax = reader.ReadInt32();
                                }
                                break;
                        case 65833:
                                {
                                    ins.PVPTiliFree = reader.ReadInt32();
                                }
                                break;
                        case 65834:
                                {
                                    ins.PVPTiliAD = reader.ReadInt32();
                                }
                                break;
                        case 65835:
                                {
                                    ins.PVPTiliADInterval = reader.ReadInt32();
                                }
                                break;
                        case 65836:
                                {
                                    ins.PVPTiliCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65837:
                                {
                                    ins.PVPSeasonTime = reader.ReadInt32();
                                }
                                break;
                        case 65838:
                                {
                                    ins.PVPStartTime = reader.ReadInt32();
                                }
                                break;
                        case 65839:
                                {
                                    ins.PVPMatch.Add(reader.ReadInt32());
                                }
                                break;
                        case 65840:
                                {
                                    ins.PVPMasterScore = reader.ReadInt32();
                                }
                                break;
                        case 65841:
                                {
                                    ins.PVPResetPrice.Add(reader.ReadInt32());
                                }
                                break;
                        case 65842:
                                {
                                    ins.PVPResetNumber = reader.ReadInt32();
                                }
                                break;
                        case 65843:
                                {
                                    ins.PVPResetTime = reader.ReadInt32();
                                }
                                break;
                        case 65844:
                                {
                                    ins.PVPGroupCount.Add(reader.ReadInt32());
                                }
                                break;
                        case 65845:
                                {
                                    ins.ExShenQiLv.Add(reader.ReadInt32());
                                }
                                break;
                        case 65846:
                                {
                                    ins.AnniversaryEventPitCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65847:
                                {
                                    ins.AnniversaryEventOnOff.Add(reader.ReadInt32());
                                }
                                break;
                        case 459064:
                                {
                                    ins.PVPReport = reader.ReadBool();
                                }
                                break;
                        case 65849:
                                {
                                    ins.GvGTili.Add(reader.ReadInt32());
                                }
                                break;
                        case 65850:
                                {
                                    // GvGTili and GvGTime are integer lists, while GvGPowerMatch
                                    // further down collects floats.
                                    ins.GvGTime.Add(reader.ReadInt32());
                                }
                                break;
                        case 65851:
                                {
                                    ins.GvGIntegralTime = reader.ReadInt32();
                                }
                                break;
                        case 65852:
                                {
                                    ins.GvGResetTime = reader.ReadInt32();
                                }
                                break;
                        case 327997:
                                {
                                    ins.GvGHornBonus = reader.ReadFloat();
                                }
                                break;
                        case 65854:
                                {
                                    ins.GvGStatisticsInterval = reader.ReadInt32();
                                }
                                break;
                        case 327999:
                                {
                                    ins.GvGPowerMatch.Add(reader.ReadFloat());
                                }
                                break;
                        case 65856:
                                {
                                    ins.GvGIslandAttCD = reader.ReadInt32();
                                }
                                break;
                        case 65857:
                                {
                                    ins.GvGIslandStop = reader.ReadInt32();
                                }
                                break;
                        case 65858:
                                {
                                    ins.GvGShenguang = reader.ReadInt32();
                                }
                                break;
                        case 65859:
                                {
                                    ins.GvGdecay = reader.ReadInt32();
                                }
                                break;
                        case 459076:
                                {
                                    ins.GuildRankUI = reader.ReadBool();
                                }
                                break;
                        case 65861:
                                {
                                    ins.PlanteWar2TiliMax = reader.ReadInt32();
                                }
                                break;
                        case 65862:
                                {
                                    ins.PlanteWar2TiliCD = reader.ReadInt32();
                                }
                                break;
                        case 65863:
                                {
                                    ins.PlanteWar2TiliFree = reader.ReadInt32();
                                }
                                break;
                        case 65864:
                                {
                                    ins.PlanteWar2TiliAD = reader.ReadInt32();
                                }
                                break;
                        case 65865:
                                {
                                    ins.PlanteWar2TiliADInterval = reader.ReadInt32();
                                }
                                break;
                        case 65866:
                                {
                                    ins.PlanteWar2TiliCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 393547:
                                {
                                    ins.AnniversaryEventPassIcon.Add(reader.ReadString());
                                }
                                break;
                        case 65868:
                                {
                                    ins.AnniversaryEventPatMax = reader.ReadInt32();
                                }
                                break;
                        case 65869:
                                {
                                    ins.AnniversaryEventPassShow = reader.ReadInt32();
                                }
                                break;
                        case 459086:
                                {
                                    ins.AnniversaryEventVideoOnOff = reader.ReadBool();
                                }
                                break;
                        case 393551:
                                {
                                    ins.AnniversaryEventShopBanner = reader.ReadString();
                                }
                                break;
                        case 65872:
                                {
                                    ins.EventReindeerCD = reader.ReadInt32();
                                }
                                break;
                        case 65873:
                                {
                                    ins.EventReindeerTime = reader.ReadInt32();
                                }
                                break;
                        case 65874:
                                {
                                    ins.EventReindeerUnlockValue1 = reader.ReadInt32();
                                }
                                break;
                        case 65875:
                                {
                                    ins.EventReindeerUnlockValue2 = reader.ReadInt32();
                                }
                                break;
                        case 65876:
                                {
                                    ins.CardUpgradeIgnore.Add(reader.ReadInt32());
                                }
                                break;
                        case 459093:
                                {
                                    ins.MiniRotationEventWheelGuaranteed = reader.ReadBool();
                                }
                                break;
                        case 65878:
                                {
                                    ins.MiniRotationEventTaskRound = reader.ReadInt32();
                                }
                                break;
                        case 65879:
                                {
                                    ins.MiniRotationEventTaskScore.Add(reader.ReadInt32());
                                }
                                break;
                        case 65880:
                                {
                                    ins.MiniRotationEventMailTime = reader.ReadInt32();
                                }
                                break;
                        case 65881:
                                {
                                    ins.CommanderRebuildQua5.Add(reader.ReadInt32());
                                }
                                break;
                        case 328026:
                                {
                                    ins.PVPMonsterAtkFix = reader.ReadFloat();
                                }
                                break;
                        case 65883:
                                {
                                    ins.KSSidebarReward1.Add(reader.ReadInt32());
                                }
                                break;
                        case 65884:
                                {
                                    ins.KSSidebarReward2.Add(reader.ReadInt32());
                                }
                                break;
                        case 65885:
                                {
                                    ins.StarWarsRate = reader.ReadInt32();
                                }
                                break;
                        case 65886:
                                {
                                    ins.GVGRate = reader.ReadInt32();
                                }
                                break;
                        case 65887:
                                {
                                    ins.BoxKeyNum.Add(reader.ReadInt32());
                                }
                                break;
                        case 65888:
                                {
                                    ins.TauntValue.Add(reader.ReadInt32());
                                }
                                break;
                        case 65889:
                                {
                                    ins.EijiCD = reader.ReadInt32();
                                }
                                break;
                        case 65890:
                                {
                                    ins.ChallengeIncentives = reader.ReadInt32();
                                }
                                break;
                        case 65891:
                                {
                                    ins.RefineryProLevel.Add(reader.ReadInt32());
                                }
                                break;
                        case 65892:
                                {
                                    ins.RefineryProCost.Add(reader.ReadInt32());
                                }
                                break;
                        case 65893:
                                {
                                    ins.SatelliteGrid.Add(reader.ReadInt32());
                                }
                                break;
                        case 65894:
                                {
                                    ins.SatelliteToCardNumber = reader.ReadInt32();
                                }
                                break;
                        case 65895:
                                {
                                    ins.SatelliteBoxCount = reader.ReadInt32();
                                }
                                break;
                        case 65896:
                                {
                                    ins.SatelliteBoxAD.Add(reader.ReadInt32());
                                }
                                break;
                        case 65897:
                                {
                                    ins.SatelliteUnPSL.Add(reader.ReadInt32());
                                }
                                break;
                        case 65898:
                                {
                                    ins.SatelliteQuaLevelAddition.Add(reader.ReadInt32());
                                }
                                break;
                        case 65899:
                                {
                                    ins.ShowSkinId.Add(reader.ReadInt32());
                                }
                                break;
                        case 328044:
                                {
                                    // SprintRankMatchScore and SprintRankGroup are float lists,
                                    // not integers.
                                    ins.SprintRankMatchScore.Add(reader.ReadFloat());
                                }
                                break;
                        case 328045:
                                {
                                    ins.SprintRankGroup.Add(reader.ReadFloat());
                                }
                                break;
                        case 393582:
                                {
                                    ins.ShowSkinIcon.Add(reader.ReadString());
                                }
                                break;
                        case 65903:
                                {
                                    // RGFBCheat and RGFBSelectNum are plain 32-bit integers.
                                    ins.RGFBCheat = reader.ReadInt32();
                                }
                                break;
                        case 65904:
                                {
                                    // The last case of the Common reader. When ReadTag then
                                    // returns -1, the row is complete and the top-level loop
                                    // appends it to Common.
                                    ins.RGFBSelectNum = reader.ReadInt32();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the Enemy reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyDefine> _EnemyDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyDefine> EnemyDefineDeserializeHandler
        {
            get {
                if (_EnemyDefineDeserializeHandler == null)
                {
                    _EnemyDefineDeserializeHandler = Deserialize;
                }
                return _EnemyDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an Enemy row. AirGround is decoded by ReadEnum&lt;AirGround&gt;; the other numeric
		/// columns are floats except Id, Sort, Quality and UnlockLevel, which are 32-bit integers.
		/// </summary>
		public static void Deserialize(EnemyDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // Key for _EnemyById.
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    ins.Sort = reader.ReadInt32();
                                }
                                break;
                        case 393218:
                                {
                                    ins.Name = reader.ReadString();
                                }
                                break;
                        case 393219:
                                {
                                    ins.Info = reader.ReadString();
                                }
                                break;
                        case 393220:
                                {
                                    ins.Icon = reader.ReadString();
                                }
                                break;
                        case 65541:
                                {
                                    ins.Quality = reader.ReadInt32();
                                }
                                break;
                        case 393222:
                                {
                                    ins.Model = reader.ReadString();
                                }
                                break;
                        case 327687:
                                {
                                    ins.ModelSize = reader.ReadFloat();
                                }
                                break;
                        case 524296:
                                {
                                    // The stored value comes from ReadEnum; which values AirGround
                                    // allows is defined by that enum type, not here.
                                    ins.AirGround = reader.ReadEnum<AirGround>();
                                }
                                break;
                        case 327689:
                                {
                                    ins.Weight = reader.ReadFloat();
                                }
                                break;
                        case 327690:
                                {
                                    // Hp and Atk are floats on Enemy rows, whereas the Boss reader
                                    // takes HP as a 64-bit integer and ATK as a 32-bit integer.
                                    ins.Hp = reader.ReadFloat();
                                }
                                break;
                        case 327691:
                                {
                                    ins.Atk = reader.ReadFloat();
                                }
                                break;
                        case 327692:
                                {
                                    ins.MoveSpeed = reader.ReadFloat();
                                }
                                break;
                        case 327693:
                                {
                                    ins.Gold = reader.ReadFloat();
                                }
                                break;
                        case 327694:
                                {
                                    ins.ParamsFloat.Add(reader.ReadFloat());
                                }
                                break;
                        case 393231:
                                {
                                    ins.Die = reader.ReadString();
                                }
                                break;
                        case 393232:
                                {
                                    ins.DieSound = reader.ReadString();
                                }
                                break;
                        case 327697:
                                {
                                    // Award collects floats here, unlike the VideoPlayer reader,
                                    // whose Award collects 32-bit integers.
                                    ins.Award.Add(reader.ReadFloat());
                                }
                                break;
                        case 65554:
                                {
                                    // UnlockLevel is the last Enemy column and is stored as read.
                                    ins.UnlockLevel = reader.ReadInt32();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the EnemyGroup reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyGroupDefine> _EnemyGroupDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyGroupDefine> EnemyGroupDefineDeserializeHandler
        {
            get {
                if (_EnemyGroupDefineDeserializeHandler == null)
                {
                    _EnemyGroupDefineDeserializeHandler = Deserialize;
                }
                return _EnemyGroupDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an EnemyGroup row. Troops is a float list, EnemyAtk and EnemyHP are floats, and
		/// Gold, UserCombat and RewardMultiplier are integers.
		/// </summary>
		public static void Deserialize(EnemyGroupDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    // Each 327681 tag adds one float to Troops; tags carrying 2, 5
                                    // and 1 give the list [2, 5, 1].
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327682:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327683:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65540:
                                {
                                    ins.Gold = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    // UserCombat is stored as a 32-bit integer.
                                    ins.UserCombat = reader.ReadInt32();
                                }
                                break;
                        case 65542:
                                {
                                    // RewardMultiplier is stored as a 32-bit integer, with no
                                    // range applied here.
                                    ins.RewardMultiplier = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                }
                                break;
                        case 65538:
                                {
                                }
                                break;
                        case 65539:
                                {
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the EnemyGroupChallenge reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyGroupChallengeDefine> _EnemyGroupChallengeDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyGroupChallengeDefine> EnemyGroupChallengeDefineDeserializeHandler
        {
            get {
                if (_EnemyGroupChallengeDefineDeserializeHandler == null)
                {
                    _EnemyGroupChallengeDefineDeserializeHandler = Deserialize;
                }
                return _EnemyGroupChallengeDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an EnemyGroupChallenge row. Its five cases use the same tags and read calls as the
		/// first five EnemyGroup columns, but the values go into a separate row type.
		/// </summary>
		public static void Deserialize(EnemyGroupChallengeDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327682:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327683:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65540:
                                {
                                    // Gold is the last Challenge column.
                                    ins.Gold = reader.ReadInt32();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the EnemyGroupInfi reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyGroupInfiDefine> _EnemyGroupInfiDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyGroupInfiDefine> EnemyGroupInfiDefineDeserializeHandler
        {
            get {
                if (_EnemyGroupInfiDefineDeserializeHandler == null)
                {
                    _EnemyGroupInfiDefineDeserializeHandler = Deserialize;
                }
                return _EnemyGroupInfiDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an EnemyGroupInfi row. The InfiDark and InfiEiji readers below share this exact
		/// mapping, yet each is bound to its own row type, so a change to one leaves the others as
		/// they are.
		/// </summary>
		public static void Deserialize(EnemyGroupInfiDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327682:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327683:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65540:
                                {
                                    ins.Gold = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    // Reward collects integers, one per 65541 tag.
                                    ins.Reward.Add(reader.ReadInt32());
                                }
                                break;
                        case 393222:
                                {
                                    // L1Scense is kept under the name the row type uses and is
                                    // stored as a string.
                                    ins.L1Scense = reader.ReadString();
                                }
                                break;
                        case 327687:
                                {
                                    // Res is a single float column.
                                    ins.Res = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the EnemyGroupInfiDark reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyGroupInfiDarkDefine> _EnemyGroupInfiDarkDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyGroupInfiDarkDefine> EnemyGroupInfiDarkDefineDeserializeHandler
        {
            get {
                if (_EnemyGroupInfiDarkDefineDeserializeHandler == null)
                {
                    _EnemyGroupInfiDarkDefineDeserializeHandler = Deserialize;
                }
                return _EnemyGroupInfiDarkDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Uses the same mapping as the Infi reader, written for EnemyGroupInfiDarkDefine rows.
		/// </summary>
		public static void Deserialize(EnemyGroupInfiDarkDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327682:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327683:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65540:
                                {
                                    ins.Gold = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    // Reward grows by one integer per 65541 tag, as in the Infi
                                    // reader.
                                    ins.Reward.Add(reader.ReadInt32());
                                }
                                break;
                        case 393222:
                                {
                                    ins.L1Scense = reader.ReadString();
                                }
                                break;
                        case 327687:
                                {
                                    ins.Res = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the EnemyGroupInfiEiji reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyGroupInfiEijiDefine> _EnemyGroupInfiEijiDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyGroupInfiEijiDefine> EnemyGroupInfiEijiDefineDeserializeHandler
        {
            get {
                if (_EnemyGroupInfiEijiDefineDeserializeHandler == null)
                {
                    _EnemyGroupInfiEijiDefineDeserializeHandler = Deserialize;
                }
                return _EnemyGroupInfiEijiDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Uses the same mapping as the Infi reader, written for EnemyGroupInfiEijiDefine rows.
		/// </summary>
		public static void Deserialize(EnemyGroupInfiEijiDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327682:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327683:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65540:
                                {
                                    ins.Gold = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    ins.Reward.Add(reader.ReadInt32());
                                }
                                break;
                        case 393222:
                                {
                                    // L1Scense is a string, read the same way as in the other Infi
                                    // readers.
                                    ins.L1Scense = reader.ReadString();
                                }
                                break;
                        case 327687:
                                {
                                    ins.Res = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the EnemyGroupRob reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyGroupRobDefine> _EnemyGroupRobDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyGroupRobDefine> EnemyGroupRobDefineDeserializeHandler
        {
            get {
                if (_EnemyGroupRobDefineDeserializeHandler == null)
                {
                    _EnemyGroupRobDefineDeserializeHandler = Deserialize;
                }
                return _EnemyGroupRobDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an EnemyGroupRob row. Tag 65537 is GoldWave here, which puts Troops at 327682,
		/// EnemyAtk at 327683 and EnemyHP at 327684; in the Infi reader, 327682 and 327683 are
		/// EnemyAtk and EnemyHP.
		/// </summary>
		public static void Deserialize(EnemyGroupRobDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    // GoldWave is a 32-bit integer and exists only on Rob rows.
                                    ins.GoldWave = reader.ReadInt32();
                                }
                                break;
                        case 327682:
                                {
                                    // Troops collects floats, one per 327682 tag.
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327683:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327684:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65541:
                                {
                                    ins.Gold = reader.ReadInt32();
                                }
                                break;
                        case 393222:
                                {
                                    ins.L1Scense = reader.ReadString();
                                }
                                break;
                        case 327687:
                                {
                                    // EnemyHPChuShou is a float and is kept under the name the row
                                    // type uses.
                                    ins.EnemyHPChuShou = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the EnemyGroupPortal reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<EnemyGroupPortalDefine> _EnemyGroupPortalDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<EnemyGroupPortalDefine> EnemyGroupPortalDefineDeserializeHandler
        {
            get {
                if (_EnemyGroupPortalDefineDeserializeHandler == null)
                {
                    _EnemyGroupPortalDefineDeserializeHandler = Deserialize;
                }
                return _EnemyGroupPortalDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an EnemyGroupPortal row. Besides the group columns it reads Reward and DayReward
		/// lists, unlock levels with matching tip values, text columns and Res.
		/// </summary>
		public static void Deserialize(EnemyGroupPortalDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327682:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327683:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65540:
                                {
                                    ins.Gold = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    // Reward and DayReward are separate integer lists, each grown
                                    // by its own tag.
                                    ins.Reward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65542:
                                {
                                    ins.RewardTips = reader.ReadInt32();
                                }
                                break;
                        case 65543:
                                {
                                    // DayReward appends one integer per 65543 tag.
                                    ins.DayReward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65544:
                                {
                                    // UnlockLevel and UnlockLevelTips are separate integer
                                    // columns; nothing here ties one to the other.
                                    ins.UnlockLevel = reader.ReadInt32();
                                }
                                break;
                        case 65545:
                                {
                                    ins.UnlockLevelTips = reader.ReadInt32();
                                }
                                break;
                        case 393226:
                                {
                                    ins.MapName = reader.ReadString();
                                }
                                break;
                        case 65547:
                                {
                                    ins.RecommendPower = reader.ReadInt32();
                                }
                                break;
                        case 393228:
                                {
                                    ins.LockTips = reader.ReadString();
                                }
                                break;
                        case 393229:
                                {
                                    ins.LevelDesc = reader.ReadString();
                                }
                                break;
                        case 327694:
                                {
                                    // Res is the last Portal column and is stored as a float.
                                    ins.Res = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the Region reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<RegionDefine> _RegionDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<RegionDefine> RegionDefineDeserializeHandler
        {
            get {
                if (_RegionDefineDeserializeHandler == null)
                {
                    _RegionDefineDeserializeHandler = Deserialize;
                }
                return _RegionDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a Region row. Build0CostLevel, Build1CostLevel and Build2CostLevel are string
		/// lists, while the Build*CostStar and Build*Award* columns are float lists, so
		/// neighbouring columns here use different read calls.
		/// </summary>
		public static void Deserialize(RegionDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    ins.PlanetId = reader.ReadInt32();
                                }
                                break;
                        case 65538:
                                {
                                    ins.Region = reader.ReadInt32();
                                }
                                break;
                        case 65539:
                                {
                                    // NextId is stored as a plain integer; this reader does not
                                    // check that another Region row has that Id.
                                    ins.NextId = reader.ReadInt32();
                                }
                                break;
                        case 65540:
                                {
                                    ins.L1Count = reader.ReadInt32();
                                }
                                break;
                        case 327685:
                                {
                                    // L1Gold collects floats and L1GoldPass collects integers; the
                                    // two lists grow independently.
                                    ins.L1Gold.Add(reader.ReadFloat());
                                }
                                break;
                        case 65542:
                                {
                                    ins.L1GoldPass.Add(reader.ReadInt32());
                                }
                                break;
                        case 393223:
                                {
                                    ins.L1Scense = reader.ReadString();
                                }
                                break;
                        case 65544:
                                {
                                    ins.L2Count = reader.ReadInt32();
                                }
                                break;
                        case 327689:
                                {
                                    ins.L2Gold.Add(reader.ReadFloat());
                                }
                                break;
                        case 65546:
                                {
                                    ins.L2GoldPass.Add(reader.ReadInt32());
                                }
                                break;
                        case 393227:
                                {
                                    ins.L2Scense = reader.ReadString();
                                }
                                break;
                        case 327692:
                                {
                                    ins.L2AwardInit.Add(reader.ReadFloat());
                                }
                                break;
                        case 327693:
                                {
                                    ins.L2AwardMax.Add(reader.ReadFloat());
                                }
                                break;
                        case 65550:
                                {
                                    ins.Build1Level = reader.ReadInt32();
                                }
                                break;
                        case 65551:
                                {
                                    ins.Build2Level = reader.ReadInt32();
                                }
                                break;
                        case 65552:
                                {
                                    ins.Build3Level = reader.ReadInt32();
                                }
                                break;
                        case 327697:
                                {
                                    ins.Build0AwardLevel.Add(reader.ReadFloat());
                                }
                                break;
                        case 327698:
                                {
                                    ins.Build1AwardStar.Add(reader.ReadFloat());
                                }
                                break;
                        case 327699:
                                {
                                    ins.Build1AwardLevel.Add(reader.ReadFloat());
                                }
                                break;
                        case 327700:
                                {
                                    ins.Build2AwardStar.Add(reader.ReadFloat());
                                }
                                break;
                        case 327701:
                                {
                                    ins.Build2AwardLevel.Add(reader.ReadFloat());
                                }
                                break;
                        case 327702:
                                {
                                    ins.Build3AwardStar.Add(reader.ReadFloat());
                                }
                                break;
                        case 393239:
                                {
                                    // Each 393239 tag appends one string to Build0CostLevel.
                                    ins.Build0CostLevel.Add(reader.ReadString());
                                }
                                break;
                        case 327704:
                                {
                                    // Build1CostStar collects floats, unlike Build1CostLevel,
                                    // which collects strings.
                                    ins.Build1CostStar.Add(reader.ReadFloat());
                                }
                                break;
                        case 393241:
                                {
                                    ins.Build1CostLevel.Add(reader.ReadString());
                                }
                                break;
                        case 327706:
                                {
                                    ins.Build2CostStar.Add(reader.ReadFloat());
                                }
                                break;
                        case 393243:
                                {
                                    ins.Build2CostLevel.Add(reader.ReadString());
                                }
                                break;
                        case 327708:
                                {
                                    ins.Build3CostStar.Add(reader.ReadFloat());
                                }
                                break;
                        case 458781:
                                {
                                    // CameraDarkEffect is the only Boolean column on Region rows.
                                    ins.CameraDarkEffect = reader.ReadBool();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the RGFBGroup reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<RGFBGroupDefine> _RGFBGroupDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<RGFBGroupDefine> RGFBGroupDefineDeserializeHandler
        {
            get {
                if (_RGFBGroupDefineDeserializeHandler == null)
                {
                    _RGFBGroupDefineDeserializeHandler = Deserialize;
                }
                return _RGFBGroupDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an RGFBGroup row with just Id, a float Troops list and a float Strength.
		/// </summary>
		public static void Deserialize(RGFBGroupDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    ins.Troops.Add(reader.ReadFloat());
                                }
                                break;
                        case 327682:
                                {
                                    // Strength is stored as a single float.
                                    ins.Strength = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the RGFBLevel reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<RGFBLevelDefine> _RGFBLevelDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<RGFBLevelDefine> RGFBLevelDefineDeserializeHandler
        {
            get {
                if (_RGFBLevelDefineDeserializeHandler == null)
                {
                    _RGFBLevelDefineDeserializeHandler = Deserialize;
                }
                return _RGFBLevelDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills an RGFBLevel row. Its first tag sets Level, which becomes the key of
		/// _RGFBLevelByLevel.
		/// </summary>
		public static void Deserialize(RGFBLevelDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // The Level column here plays the part Id plays in other
                                    // tables.
                                    ins.Level = reader.ReadInt32();
                                }
                                break;
                        case 327681:
                                {
                                    ins.EnemyAtk = reader.ReadFloat();
                                }
                                break;
                        case 327682:
                                {
                                    ins.EnemyHP = reader.ReadFloat();
                                }
                                break;
                        case 65539:
                                {
                                    // Reward and DailyReward are separate integer lists.
                                    ins.Reward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65540:
                                {
                                    ins.DailyReward.Add(reader.ReadInt32());
                                }
                                break;
                        case 65541:
                                {
                                    // OpportunityNum is a single 32-bit integer.
                                    ins.OpportunityNum = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                }
                                break;
                        case 65538:
                                {
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the Satellite reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<SatelliteDefine> _SatelliteDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<SatelliteDefine> SatelliteDefineDeserializeHandler
        {
            get {
                if (_SatelliteDefineDeserializeHandler == null)
                {
                    _SatelliteDefineDeserializeHandler = Deserialize;
                }
                return _SatelliteDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a Satellite row. Id and CardItemId later become the keys of the two Satellite
		/// dictionaries; every other column is data only.
		/// </summary>
		public static void Deserialize(SatelliteDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // Key for _SatelliteById.
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 393217:
                                {
                                    ins.Name = reader.ReadString();
                                }
                                break;
                        case 65538:
                                {
                                    ins.Qua = reader.ReadInt32();
                                }
                                break;
                        case 65539:
                                {
                                    ins.AttShowTypes.Add(reader.ReadInt32());
                                }
                                break;
                        case 65540:
                                {
                                    ins.ValueType = reader.ReadInt32();
                                }
                                break;
                        case 65541:
                                {
                                    ins.ActiveSkillId = reader.ReadInt32();
                                }
                                break;
                        case 65542:
                                {
                                    ins.PassiveSkillId.Add(reader.ReadInt32());
                                }
                                break;
                        case 65543:
                                {
                                    ins.Weight = reader.ReadInt32();
                                }
                                break;
                        case 65544:
                                {
                                    ins.UnlockWeight = reader.ReadInt32();
                                }
                                break;
                        case 393225:
                                {
                                    ins.Icon = reader.ReadString();
                                }
                                break;
                        case 393226:
                                {
                                    ins.Model = reader.ReadString();
                                }
                                break;
                        case 65547:
                                {
                                    // ItemId is stored but not indexed.
                                    ins.ItemId = reader.ReadInt32();
                                }
                                break;
                        case 65548:
                                {
                                    // CardItemId becomes the key of _SatelliteByCardItemId, so it
                                    // has to be unique among Satellite rows.
                                    ins.CardItemId = reader.ReadInt32();
                                }
                                break;
                        case 327693:
                                {
                                    // PvpAtkFix is a float, matching the PvpAtkFix column on
                                    // TowerIn rows.
                                    ins.PvpAtkFix = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the SatelliteLevel reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<SatelliteLevelDefine> _SatelliteLevelDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<SatelliteLevelDefine> SatelliteLevelDefineDeserializeHandler
        {
            get {
                if (_SatelliteLevelDefineDeserializeHandler == null)
                {
                    _SatelliteLevelDefineDeserializeHandler = Deserialize;
                }
                return _SatelliteLevelDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a SatelliteLevel row: Level, CombatDPS and eighteen float columns ATK_1 to ATK_18
		/// on consecutive tags 327682 to 327699.
		/// </summary>
		public static void Deserialize(SatelliteLevelDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // Key for _SatelliteLevelByLevel.
                                    ins.Level = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    ins.CombatDPS = reader.ReadInt32();
                                }
                                break;
                        case 327682:
                                {
                                    // ATK_1 is the first of the numbered float columns; each
                                    // numbered column has its own tag.
                                    ins.ATK_1 = reader.ReadFloat();
                                }
                                break;
                        case 327683:
                                {
                                    ins.ATK_2 = reader.ReadFloat();
                                }
                                break;
                        case 327684:
                                {
                                    ins.ATK_3 = reader.ReadFloat();
                                }
                                break;
                        case 327685:
                                {
                                    ins.ATK_4 = reader.ReadFloat();
                                }
                                break;
                        case 327686:
                                {
                                    ins.ATK_5 = reader.ReadFloat();
                                }
                                break;
                        case 327687:
                                {
                                    ins.ATK_6 = reader.ReadFloat();
                                }
                                break;
                        case 327688:
                                {
                                    ins.ATK_7 = reader.ReadFloat();
                                }
                                break;
                        case 327689:
                                {
                                    ins.ATK_8 = reader.ReadFloat();
                                }
                                break;
                        case 327690:
                                {
                                    ins.ATK_9 = reader.ReadFloat();
                                }
                                break;
                        case 327691:
                                {
                                    ins.ATK_10 = reader.ReadFloat();
                                }
                                break;
                        case 327692:
                                {
                                    ins.ATK_11 = reader.ReadFloat();
                                }
                                break;
                        case 327693:
                                {
                                    ins.ATK_12 = reader.ReadFloat();
                                }
                                break;
                        case 327694:
                                {
                                    ins.ATK_13 = reader.ReadFloat();
                                }
                                break;
                        case 327695:
                                {
                                    ins.ATK_14 = reader.ReadFloat();
                                }
                                break;
                        case 327696:
                                {
                                    ins.ATK_15 = reader.ReadFloat();
                                }
                                break;
                        case 327697:
                                {
                                    ins.ATK_16 = reader.ReadFloat();
                                }
                                break;
                        case 327698:
                                {
                                    ins.ATK_17 = reader.ReadFloat();
                                }
                                break;
                        case 327699:
                                {
                                    // ATK_18 is the last SatelliteLevel column.
                                    ins.ATK_18 = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the SkillMainLevel reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<SkillMainLevelDefine> _SkillMainLevelDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<SkillMainLevelDefine> SkillMainLevelDefineDeserializeHandler
        {
            get {
                if (_SkillMainLevelDefineDeserializeHandler == null)
                {
                    _SkillMainLevelDefineDeserializeHandler = Deserialize;
                }
                return _SkillMainLevelDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a SkillMainLevel row, which has only Level and CombatDPS.
		/// </summary>
		public static void Deserialize(SkillMainLevelDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Level = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    // CombatDPS is a 32-bit integer.
                                    ins.CombatDPS = reader.ReadInt32();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the Soldier reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<SoldierDefine> _SoldierDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<SoldierDefine> SoldierDefineDeserializeHandler
        {
            get {
                if (_SoldierDefineDeserializeHandler == null)
                {
                    _SoldierDefineDeserializeHandler = Deserialize;
                }
                return _SoldierDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a Soldier row. TauntWeight and MaxAmmo are integers, the firing and motion values
		/// are floats, and AttShowTypes is an integer list.
		/// </summary>
		public static void Deserialize(SoldierDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 393217:
                                {
                                    ins.Icon = reader.ReadString();
                                }
                                break;
                        case 393218:
                                {
                                    ins.Name = reader.ReadString();
                                }
                                break;
                        case 393219:
                                {
                                    ins.Desc = reader.ReadString();
                                }
                                break;
                        case 393220:
                                {
                                    ins.Model = reader.ReadString();
                                }
                                break;
                        case 393221:
                                {
                                    ins.SpecCommanderModel = reader.ReadString();
                                }
                                break;
                        case 327686:
                                {
                                    ins.ModelSize = reader.ReadFloat();
                                }
                                break;
                        case 65543:
                                {
                                    // TauntWeight is a 32-bit integer here and on TowerIn rows.
                                    ins.TauntWeight = reader.ReadInt32();
                                }
                                break;
                        case 327688:
                                {
                                    ins.FireRate = reader.ReadFloat();
                                }
                                break;
                        case 327689:
                                {
                                    ins.Range = reader.ReadFloat();
                                }
                                break;
                        case 65546:
                                {
                                    // MaxAmmo is stored as an integer, while ReloadTime next to it
                                    // is a float.
                                    ins.MaxAmmo = reader.ReadInt32();
                                }
                                break;
                        case 327691:
                                {
                                    ins.ReloadTime = reader.ReadFloat();
                                }
                                break;
                        case 327692:
                                {
                                    ins.AimRotateSpeed = reader.ReadFloat();
                                }
                                break;
                        case 327693:
                                {
                                    ins.Spread = reader.ReadFloat();
                                }
                                break;
                        case 327694:
                                {
                                    ins.BulletSpeed = reader.ReadFloat();
                                }
                                break;
                        case 393231:
                                {
                                    ins.Die = reader.ReadString();
                                }
                                break;
                        case 65552:
                                {
                                    // AttShowTypes collects integers, one per 65552 tag.
                                    ins.AttShowTypes.Add(reader.ReadInt32());
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the TowerIn reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<TowerInDefine> _TowerInDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<TowerInDefine> TowerInDefineDeserializeHandler
        {
            get {
                if (_TowerInDefineDeserializeHandler == null)
                {
                    _TowerInDefineDeserializeHandler = Deserialize;
                }
                return _TowerInDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a TowerIn row. TowerType is decoded with ReadEnum; Talents, AttShowTypes,
		/// CommanderUnlockLevel, CommanderOnly and ExAttShowTypes are integer lists, and
		/// ExAttShowParams1 to ExAttShowParams6 are float lists.
		/// </summary>
		public static void Deserialize(TowerInDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    ins.Sort = reader.ReadInt32();
                                }
                                break;
                        case 393218:
                                {
                                    ins.Name = reader.ReadString();
                                }
                                break;
                        case 393219:
                                {
                                    ins.Desc = reader.ReadString();
                                }
                                break;
                        case 393220:
                                {
                                    ins.Icon = reader.ReadString();
                                }
                                break;
                        case 524293:
                                {
                                    // The TowerType value comes from ReadEnum; the allowed values
                                    // are defined by the TowerType enum.
                                    ins.TowerType = reader.ReadEnum<TowerType>();
                                }
                                break;
                        case 65542:
                                {
                                    ins.Quality = reader.ReadInt32();
                                }
                                break;
                        case 65543:
                                {
                                    // CardItemId is stored but, unlike on Satellite rows, gets no
                                    // dictionary.
                                    ins.CardItemId = reader.ReadInt32();
                                }
                                break;
                        case 327688:
                                {
                                    ins.ParamsFloat.Add(reader.ReadFloat());
                                }
                                break;
                        case 65545:
                                {
                                    // Talents collects integers, one per 65545 tag.
                                    ins.Talents.Add(reader.ReadInt32());
                                }
                                break;
                        case 393226:
                                {
                                    ins.Model = reader.ReadString();
                                }
                                break;
                        case 393227:
                                {
                                    ins.SpecCommanderModel = reader.ReadString();
                                }
                                break;
                        case 65548:
                                {
                                    // SummonId and SummonCount are separate integer columns;
                                    // SummonRebirthSpeed below is a float.
                                    ins.SummonId = reader.ReadInt32();
                                }
                                break;
                        case 65549:
                                {
                                    ins.SummonCount = reader.ReadInt32();
                                }
                                break;
                        case 327694:
                                {
                                    ins.SummonRebirthSpeed = reader.ReadFloat();
                                }
                                break;
                        case 65551:
                                {
                                    ins.DropWeight = reader.ReadInt32();
                                }
                                break;
                        case 65552:
                                {
                                    ins.TauntWeight = reader.ReadInt32();
                                }
                                break;
                        case 458769:
                                {
                                    // BoomShake is the only Boolean column on TowerIn rows.
                                    ins.BoomShake = reader.ReadBool();
                                }
                                break;
                        case 65554:
                                {
                                    ins.AttShowTypes.Add(reader.ReadInt32());
                                }
                                break;
                        case 65555:
                                {
                                    ins.UnlockPveId = reader.ReadInt32();
                                }
                                break;
                        case 393236:
                                {
                                    ins.UnlockTips = reader.ReadString();
                                }
                                break;
                        case 327701:
                                {
                                    ins.PvpAtkFix = reader.ReadFloat();
                                }
                                break;
                        case 65558:
                                {
                                    ins.CommanderUnlockLevel.Add(reader.ReadInt32());
                                }
                                break;
                        case 65559:
                                {
                                    ins.CommanderOnly.Add(reader.ReadInt32());
                                }
                                break;
                        case 65560:
                                {
                                    ins.ExAttShowTypes.Add(reader.ReadInt32());
                                }
                                break;
                        case 327705:
                                {
                                    // Each of the six ExAttShowParams lists has its own tag and
                                    // grows independently.
                                    ins.ExAttShowParams1.Add(reader.ReadFloat());
                                }
                                break;
                        case 327706:
                                {
                                    ins.ExAttShowParams2.Add(reader.ReadFloat());
                                }
                                break;
                        case 327707:
                                {
                                    ins.ExAttShowParams3.Add(reader.ReadFloat());
                                }
                                break;
                        case 327708:
                                {
                                    ins.ExAttShowParams4.Add(reader.ReadFloat());
                                }
                                break;
                        case 327709:
                                {
                                    ins.ExAttShowParams5.Add(reader.ReadFloat());
                                }
                                break;
                        case 327710:
                                {
                                    ins.ExAttShowParams6.Add(reader.ReadFloat());
                                }
                                break;
                        case 65567:
                                {
                                    // SelectTowerId is the last TowerIn column.
                                    ins.SelectTowerId = reader.ReadInt32();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the TowerInLevel reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<TowerInLevelDefine> _TowerInLevelDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<TowerInLevelDefine> TowerInLevelDefineDeserializeHandler
        {
            get {
                if (_TowerInLevelDefineDeserializeHandler == null)
                {
                    _TowerInLevelDefineDeserializeHandler = Deserialize;
                }
                return _TowerInLevelDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a TowerInLevel row: Level, CombatDPS and CombatHP as integers, followed by many
		/// float columns, mostly alternating ATK_ and HP_ pairs on consecutive tags.
		/// </summary>
		public static void Deserialize(TowerInLevelDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // Key for _TowerInLevelByLevel.
                                    ins.Level = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    ins.CombatDPS = reader.ReadInt32();
                                }
                                break;
                        case 65538:
                                {
                                    ins.CombatHP = reader.ReadInt32();
                                }
                                break;
                        case 327683:
                                {
                                    // The numeric suffixes on ATK_ and HP_ columns are part of the
                                    // column names and are used as they stand.
                                    ins.ATK_1101 = reader.ReadFloat();
                                }
                                break;
                        case 327684:
                                {
                                    ins.HP_1101 = reader.ReadFloat();
                                }
                                break;
                        case 327685:
                                {
                                    ins.ATK_1202 = reader.ReadFloat();
                                }
                                break;
                        case 327686:
                                {
                                    ins.HP_1202 = reader.ReadFloat();
                                }
                                break;
                        case 327687:
                                {
                                    ins.ATK_1303 = reader.ReadFloat();
                                }
                                break;
                        case 327688:
                                {
                                    ins.HP_1303 = reader.ReadFloat();
                                }
                                break;
                        case 327689:
                                {
                                    ins.ATK_1304 = reader.ReadFloat();
                                }
                                break;
                        case 327690:
                                {
                                    ins.HP_1304 = reader.ReadFloat();
                                }
                                break;
                        case 327691:
                                {
                                    ins.ATK_1205 = reader.ReadFloat();
                                }
                                break;
                        case 327692:
                                {
                                    ins.HP_1205 = reader.ReadFloat();
                                }
                                break;
                        case 327693:
                                {
                                    ins.ATK_1406 = reader.ReadFloat();
                                }
                                break;
                        case 327694:
                                {
                                    ins.HP_1406 = reader.ReadFloat();
                                }
                                break;
                        case 327695:
                                {
                                    ins.ATK_2101 = reader.ReadFloat();
                                }
                                break;
                        case 327696:
                                {
                                    ins.HP_2101 = reader.ReadFloat();
                                }
                                break;
                        case 327697:
                                {
                                    ins.ATK_2202 = reader.ReadFloat();
                                }
                                break;
                        case 327698:
                                {
                                    ins.HP_2202 = reader.ReadFloat();
                                }
                                break;
                        case 327699:
                                {
                                    ins.ATK_2303 = reader.ReadFloat();
                                }
                                break;
                        case 327700:
                                {
                                    ins.HP_2303 = reader.ReadFloat();
                                }
                                break;
                        case 327701:
                                {
                                    ins.ATK_2204 = reader.ReadFloat();
                                }
                                break;
                        case 327702:
                                {
                                    ins.HP_2204 = reader.ReadFloat();
                                }
                                break;
                        case 327703:
                                {
                                    ins.ATK_2305 = reader.ReadFloat();
                                }
                                break;
                        case 327704:
                                {
                                    ins.HP_2305 = reader.ReadFloat();
                                }
                                break;
                        case 327705:
                                {
                                    ins.ATK_2406 = reader.ReadFloat();
                                }
                                break;
                        case 327706:
                                {
                                    ins.HP_2406 = reader.ReadFloat();
                                }
                                break;
                        case 327707:
                                {
                                    ins.ATK_3101 = reader.ReadFloat();
                                }
                                break;
                        case 327708:
                                {
                                    ins.HP_3101 = reader.ReadFloat();
                                }
                                break;
                        case 327709:
                                {
                                    ins.ATK_3202 = reader.ReadFloat();
                                }
                                break;
                        case 327710:
                                {
                                    ins.HP_3202 = reader.ReadFloat();
                                }
                                break;
                        case 327711:
                                {
                                    ins.ATK_3303 = reader.ReadFloat();
                                }
                                break;
                        case 327712:
                                {
                                    ins.HP_3303 = reader.ReadFloat();
                                }
                                break;
                        case 327713:
                                {
                                    ins.ATK_3404 = reader.ReadFloat();
                                }
                                break;
                        case 327714:
                                {
                                    ins.HP_3404 = reader.ReadFloat();
                                }
                                break;
                        case 327715:
                                {
                                    ins.ATK_3205 = reader.ReadFloat();
                                }
                                break;
                        case 327716:
                                {
                                    ins.HP_3205 = reader.ReadFloat();
                                }
                                break;
                        case 327717:
                                {
                                    ins.ATK_3306 = reader.ReadFloat();
                                }
                                break;
                        case 327718:
                                {
                                    ins.HP_3306 = reader.ReadFloat();
                                }
                                break;
                        case 327719:
                                {
                                    // The Soldier_ATK_ and Soldier_HP_ pairs are stored on the
                                    // same row as the tower columns.
                                    ins.Soldier_ATK_1 = reader.ReadFloat();
                                }
                                break;
                        case 327720:
                                {
                                    ins.Soldier_HP_1 = reader.ReadFloat();
                                }
                                break;
                        case 327721:
                                {
                                    ins.Soldier_ATK_2 = reader.ReadFloat();
                                }
                                break;
                        case 327722:
                                {
                                    ins.Soldier_HP_2 = reader.ReadFloat();
                                }
                                break;
                        case 327723:
                                {
                                    ins.Soldier_ATK_3 = reader.ReadFloat();
                                }
                                break;
                        case 327724:
                                {
                                    ins.Soldier_HP_3 = reader.ReadFloat();
                                }
                                break;
                        case 327725:
                                {
                                    ins.Soldier_ATK_4 = reader.ReadFloat();
                                }
                                break;
                        case 327726:
                                {
                                    ins.Soldier_HP_4 = reader.ReadFloat();
                                }
                                break;
                        case 327727:
                                {
                                    ins.ATK_1507 = reader.ReadFloat();
                                }
                                break;
                        case 327728:
                                {
                                    ins.HP_1507 = reader.ReadFloat();
                                }
                                break;
                        case 327729:
                                {
                                    ins.ATK_2507 = reader.ReadFloat();
                                }
                                break;
                        case 327730:
                                {
                                    ins.HP_2507 = reader.ReadFloat();
                                }
                                break;
                        case 327731:
                                {
                                    ins.ATK_3507 = reader.ReadFloat();
                                }
                                break;
                        case 327732:
                                {
                                    ins.HP_3507 = reader.ReadFloat();
                                }
                                break;
                        case 327733:
                                {
                                    // Soldier_ATK_7_119, Soldier_ATK_7_120 and Soldier_ATK_7_121
                                    // are three separate float columns with their own tags.
                                    ins.Soldier_ATK_7_119 = reader.ReadFloat();
                                }
                                break;
                        case 327734:
                                {
                                    ins.Soldier_ATK_7_120 = reader.ReadFloat();
                                }
                                break;
                        case 327735:
                                {
                                    ins.Soldier_ATK_7_121 = reader.ReadFloat();
                                }
                                break;
                        case 327736:
                                {
                                    // Soldier_HP_7 is the last TowerInLevel column.
                                    ins.Soldier_HP_7 = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the TowerMainLevel reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<TowerMainLevelDefine> _TowerMainLevelDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<TowerMainLevelDefine> TowerMainLevelDefineDeserializeHandler
        {
            get {
                if (_TowerMainLevelDefineDeserializeHandler == null)
                {
                    _TowerMainLevelDefineDeserializeHandler = Deserialize;
                }
                return _TowerMainLevelDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a TowerMainLevel row: Level, CombatDPS and CombatHP as integers, then ATK_1/HP_1
		/// through ATK_4/HP_4 as floats on alternating tags.
		/// </summary>
		public static void Deserialize(TowerMainLevelDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // Key for _TowerMainLevelByLevel.
                                    ins.Level = reader.ReadInt32();
                                }
                                break;
                        case 65537:
                                {
                                    ins.CombatDPS = reader.ReadInt32();
                                }
                                break;
                        case 65538:
                                {
                                    ins.CombatHP = reader.ReadInt32();
                                }
                                break;
                        case 327683:
                                {
                                    // ATK_1 and HP_1 start the alternating float pairs.
                                    ins.ATK_1 = reader.ReadFloat();
                                }
                                break;
                        case 327684:
                                {
                                    ins.HP_1 = reader.ReadFloat();
                                }
                                break;
                        case 327685:
                                {
                                    ins.ATK_2 = reader.ReadFloat();
                                }
                                break;
                        case 327686:
                                {
                                    ins.HP_2 = reader.ReadFloat();
                                }
                                break;
                        case 327687:
                                {
                                    ins.ATK_3 = reader.ReadFloat();
                                }
                                break;
                        case 327688:
                                {
                                    ins.HP_3 = reader.ReadFloat();
                                }
                                break;
                        case 327689:
                                {
                                    ins.ATK_4 = reader.ReadFloat();
                                }
                                break;
                        case 327690:
                                {
                                    // HP_4 is the last TowerMainLevel column.
                                    ins.HP_4 = reader.ReadFloat();
                                }
                                break;
                }
            }
        }
    
		/// <summary>
		/// Cached delegate for the VideoPlayer reader.
		/// </summary>
		private static tabtoy.DeserializeHandler<VideoPlayerDefine> _VideoPlayerDefineDeserializeHandler;
		private static tabtoy.DeserializeHandler<VideoPlayerDefine> VideoPlayerDefineDeserializeHandler
        {
            get {
                if (_VideoPlayerDefineDeserializeHandler == null)
                {
                    _VideoPlayerDefineDeserializeHandler = Deserialize;
                }
                return _VideoPlayerDefineDeserializeHandler;

            }
        }

        

		/// <summary>
		/// Fills a VideoPlayer row: Id, Name, a PauseTime integer list, four text columns and an
		/// Award integer list.
		/// </summary>
		public static void Deserialize(VideoPlayerDefine ins, tabtoy.DataReader reader)
        {            
            int fieldNumber = -1;
            while ( -1 != (fieldNumber = reader.ReadTag()))
            {
                 switch(fieldNumber)
                 {
                        case 65536:
                                {
                                    // Key for _VideoPlayerById.
                                    ins.Id = reader.ReadInt32();
                                }
                                break;
                        case 393217:
                                {
                                    ins.Name = reader.ReadString();
                                }
                                break;
                        case 65538:
                                {
                                    // PauseTime appends one integer per 65538 tag, in stream
                                    // order.
                                    ins.PauseTime.Add(reader.ReadInt32());
                                }
                                break;
                        case 393219:
                                {
                                    ins.ButTxt = reader.ReadString();
                                }
                                break;
                        case 393220:
                                {
                                    ins.EndTxt = reader.ReadString();
                                }
                                break;
                        case 393221:
                                {
                                    ins.EndTitle = reader.ReadString();
                                }
                                break;
                        case 393222:
                                {
                                    ins.EndDesc = reader.ReadString();
                                }
                                break;
                        case 65543:
                                {
                                    // Award collects integers here; it is the last column the
                                    // VideoPlayer reader knows.
                                    ins.Award.Add(reader.ReadInt32());
                                }
                                break;
                }
            }
        }
    


        #endregion
       
    }

}
