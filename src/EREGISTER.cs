/// <summary>
/// Defines string constants only, grouped by class into event names, attribute keys, metric keys,
/// parameter names and variable values. No class holds state or methods. Attribute values carry an
/// a_ prefix and metric values an m_ prefix. Event values repeat their identifiers exactly, while
/// parameter values are upper-case phrases that mostly use spaces where the identifiers use
/// underscores. Several identifiers recur in more than one class with different values, such as
/// SESSION_COUNT, so the class name decides which string a reference gets. Const values are copied
/// into referencing code at compile time, so changing one means recompiling every assembly that
/// uses it.
/// </summary>
public class EREGISTER_EVENT
{
	public const string SESSION                        = "SESSION";
	public const string FACEBOOK_CLICKED               = "FACEBOOK_CLICKED";
    public const string SMASHTIME_CLICKED              = "SMASHTIME_CLICKED";
    public const string PURCHASE_MADE                  = "PURCHASE_MADE";
    public const string VIDEO_AD_CLICKED               = "VIDEO_AD_CLICKED";
    public const string LEVEL_START                    = "LEVEL_START";
    public const string LEVEL_END                      = "LEVEL_END";
    public const string SHARE_SCREENSHOT_CLICKED       = "SHARE_SCREENSHOT_CLICKED";
    public const string RANK_SAVED                     = "RANK_SAVED";
    /// <summary>
    /// RANK_VISITED and RANKS_VISITED differ by one letter in both identifier and value, so they
    /// are two distinct strings.
    /// </summary>
    public const string RANK_VISITED                   = "RANK_VISITED";
    public const string RANKS_VISITED                  = "RANKS_VISITED";
    public const string MISSION_STARTED                = "MISSION_STARTED";
    public const string MISSION_COMPLETED              = "MISSION_COMPLETED";
}

//EVENT PARAMETERS
public class EREGISTER_ATTRIBUTE
{
    /// <summary>
    /// Every value in this class starts with a_ and is lower case, which keeps these keys apart
    /// from the m_ keys in EREGISTER_METRIC.
    /// </summary>
    public const string OS                              = "a_os"            ;
    public const string DEVICE_MODEL                    = "a_device_model"   ;
    public const string DEVICE_ID                       = "a_device_id"      ;
    public const string STORE                           = "a_store"          ;
    /// <summary>
    /// The value is a_ip_adr, and EREGISTER_PARAMETER.IP is the plain "IP", so the two are not
    /// interchangeable.
    /// </summary>
    public const string IP                              = "a_ip_adr"        ;
    public const string COUNTRY                         = "a_country"        ;
    public const string CITY                            = "a_city"           ;
    public const string VERSION                         = "a_version"        ;
    /// <summary>
    /// The value is a_product_name, which is longer than the identifier suggests.
    /// </summary>
    public const string PRODUCT                         = "a_product_name"   ;
	public const string IAP_FAIL                        = "a_iap_fail"      ; 
	public const string VIDEO_RESULT                    = "a_video_result"   ;
    public const string FROM                            = "a_from"           ;
}

//EVENT METRICS
public class EREGISTER_METRIC
{

	/// <summary>
	/// Every value in this class starts with m_. SESSION_COUNT and CRACKED also exist in
	/// EREGISTER_PARAMETER as "SESSION COUNT" and "CRACKED", so a qualified reference is needed to
	/// get the right one.
	/// </summary>
	public const string SESSION_COUNT                    = "m_session_count"     ;
	public const string CRACKED                          = "m_cracked"           ;
    public const string TIME                             = "m_time"              ;
    public const string AB_TEST                          = "m_ab_test"           ;
    /// <summary>
    /// The value is shortened to m_first_ses.
    /// </summary>
    public const string FIRST_SESSION                    = "m_first_ses"         ;
    public const string LOOP                             = "m_loop"              ;
    public const string LEVEL                            = "m_level"             ;
    public const string MAX_SCORE                        = "m_max_score"         ;
    public const string LIVES_LOST                       = "m_lives_lost"        ;
    public const string LEVEL_CLEARED                    = "m_level_cleared"     ;
    /// <summary>
    /// The value ends in _id, and MISSION below ends in _number, so neither matches its identifier
    /// word for word.
    /// </summary>
    public const string RANK_SECTION                     = "m_rank_section_id"   ;
    public const string MISSION                          = "m_mission_number"    ;

}

/// <summary>
/// Values here are upper-case words, mostly with spaces where the identifier has underscores. A few
/// entries below break that pattern.
/// </summary>
public class EREGISTER_PARAMETER     
{
    //GENERAL                                            
    public const string SESSION_COUNT                = "SESSION COUNT";
    public const string CRACKED                      = "CRACKED";
    /// <summary>
    /// AB_TEST, TIME, DEVICE_ID, STORE and IP have counterparts in EREGISTER_METRIC or
    /// EREGISTER_ATTRIBUTE, but those use prefixed lower-case values, so the strings never match
    /// across classes.
    /// </summary>
    public const string AB_TEST                      = "AB TEST";
    public const string DEVICE_ID                    = "DEVICE ID";
    public const string STORE                        = "STORE";
    public const string TESTING                      = "TESTING";
    public const string TIME                         = "TIME";
    public const string IP                           = "IP";
    public const string DEVICE                       = "DEVICE";
    /// <summary>
    /// Coins, crystals and dice each get four entries in the same order: SPENT, WON, COUNT BEFORE
    /// and PACK.
    /// </summary>
    public const string COINS_SPENT                  = "COINS SPENT";
    public const string COINS_WON                    = "COINS WON";
    public const string COINS_COUNT_BEFORE           = "COINS COUNT BEFORE";
    public const string COIN_PACK                    = "COIN PACK";
    public const string CRYSTALS_SPENT               = "CRYSTALS SPENT";
    public const string CRYSTALS_WON                 = "CRYSTALS WON";
    public const string CRYSTALS_COUNT_BEFORE        = "CRYSTALS COUNT BEFORE";
    public const string CRYSTAL_PACK                 = "CRYSTAL PACK";
    public const string DICE_SPENT                   = "DICE SPENT";
    public const string DICE_WON                     = "DICE WON";
    public const string DICE_COUNT_BEFORE            = "DICE COUNT BEFORE";
    public const string DICE_PACK                    = "DICE PACK";
    public const string PRICE                        = "PRICE";
    /// <summary>
    /// The value is "CRYSTAL CONVERTED" without the TO COINS part. CRYSTALS_CONVERTED further down
    /// is a different string, "CRYSTALS CONVERTED".
    /// </summary>
    public const string CRYSTAL_CONVERTED_TO_COINS   = "CRYSTAL CONVERTED";
    public const string BONUS_CLICKED                = "BONUS CLICKED";
    public const string BONUS_CONFIRMATION           = "BONUS CONFIRMATION";
    public const string DAILY_SPIN_CLICKED           = "DAILY SPIN CLICKED";
    public const string LOGIN                        = "LOGIN";
    public const string AGE                          = "AGE";
    public const string GENDER                       = "GENDER";
    public const string FRIENDS_INVITED              = "FRIENDS INVITED";
    public const string UNLOCKED                     = "UNLOCKED";
    public const string LEVEL_OPEN                   = "LEVEL OPEN";
    public const string SUCCEDED                     = "SUCCEDED";
    public const string SMASH_TIME                   = "SMASH TIME";
    public const string CURRENT_LEVEL                = "CURRENT LEVEL";
    public const string LEVEL_UNLOCKED               = "LEVEL UNLOCKED";
    /// <summary>
    /// Hearts, coins, crystals and energy each have an ENTER COUNT and EXIT COUNT pair. Heroes,
    /// free and options have ENTER and EXIT pairs without COUNT.
    /// </summary>
    public const string HEARTS_ENTER_COUNT           = "HEARTS ENTER COUNT";                                                   
    public const string HEARTS_EXIT_COUNT            = "HEARTS EXIT COUNT";                                                   
    public const string REFILL                       = "REFILL";                                                   
    public const string ASK_FRIENDS                  = "ASK FRIENDS";                                                   
    public const string COINS_ENTER_COUNT            = "COINS ENTER COUNT";                                                   
    public const string COINS_EXIT_COUNT             = "COINS EXIT COUNT";                                                   
    public const string CRYSTALS_ENTER_COUNT         = "CRYSTALS ENTER COUNT";                                                   
    public const string CRYSTALS_EXIT_COUNT          = "CRYSTALS EXIT COUNT";                                                   
    public const string OPENED                       = "OPENED";
    public const string LEVEL                        = "LEVEL";
    public const string LEVEL_CLICKED                = "LEVEL CLICKED";
    public const string LEVEL_INFO                   = "LEVEL INFO";
    public const string SPELLS                       = "SPELLS";
    public const string ENEMIES                      = "ENEMIES";
    public const string HERO_BOUGHT                  = "HERO BOUGHT";
    public const string SKIN_BOUGHT                  = "SKIN BOUGHT";
    public const string HERO_SELECTED                = "HERO SELECTED";
    public const string PLACE_OPENED                 = "PLACE OPENED";
    public const string SPELL_BOUGHT                 = "SPELL BOUGHT";
    public const string SPELL_EQUIPPED               = "SPELL EQUIPPED";
    public const string SPELL_UNLOCKED               = "SPELL UNLOCKED";
    public const string FREE_SPINS                   = "FREE SPINS";
    public const string SPIN_INDEX                   = "SPIN INDEX";
    public const string DAILY_SPIN_PRIZE             = "DAILY SPIN PRIZE";
    public const string OPTION_CLICKED               = "OPTION CLICKED";
    public const string OPTION_RESULT                = "OPTION RESULT";
    public const string INBOX_CLICKED                = "INBOX CLICKED";
    public const string FRIENDS_CLICKED              = "FRIENDS CLICKED";
    public const string INVITE_FRIENDS_CLICKED       = "INVITE FRIENDS CLICKED";
    public const string MESSAGE_SENT                 = "MESSAGE SENT";
    public const string MESSAGE_OPENNED              = "MESSAGE OPENNED";
    public const string MESSAGE_LOOP                 = "MESSAGE LOOP";
    public const string MYSTERY_BOX_PRIZE            = "MYSTERY BOX PRIZE";
    public const string MAP_BUTTON_CLICKED           = "MAP BUTTON CLICKED";
    public const string RESTART_BUTTON_CLICKED       = "RESTART BUTTON CLICKED";
    public const string PAUSE_BUTTON_CLICKED         = "PAUSE BUTTON CLICKED";
    public const string RESUME_BUTTON_CLICKED        = "RESUME BUTTON CLICKED";
    public const string BACK_BUTTON_CLICKED          = "BACK BUTTON CLICKED";
    public const string ANDROID_BACK_BUTTON_CLICKED  = "ANDROID BACK BUTTON CLICKED";
    public const string COINS_DOUBLED                = "COINS DOUBLED";
    public const string SAVE_ME_COST                 = "SAVE ME COST";
    public const string MISSION_FAILED_CONTINUE      = "MISSION FAILED CONTINUE";
    public const string MISSION_CONTINUE_COUNT       = "MISSION CONTINUE COUNT";
    public const string VIDEO_PLAYED                 = "VIDEO PLAYED";
    public const string TIME_PLAYED                  = "TIME PLAYED";
    public const string TEXT                         = "TEXT";
    public const string BUTTON                       = "BUTTON";
    public const string EXIT_MODE                    = "EXIT MODE";
    public const string REFILL_CLICKED               = "REFILL CLICKED";
    public const string ENERGY_ENTER_COUNT           = "ENERGY ENTER COUNT";
    public const string ENERGY_EXIT_COUNT            = "ENERGY EXIT COUNT";
    public const string VIDEO_CLICKED                = "VIDEO CLICKED";
    public const string VIDEO_SUCCESSFUL             = "VIDEO SUCCESSFUL";
    public const string CONVERT_CLICKED              = "CONVERT CLICKED";
    public const string CRYSTALS_CONVERTED           = "CRYSTALS CONVERTED";
    /// <summary>
    /// This value keeps its underscore, "BUY_CLICKED", unlike the spaced values around it, so a
    /// match against "BUY CLICKED" finds nothing.
    /// </summary>
    public const string BUY_CLICKED                  = "BUY_CLICKED";
    public const string BOUGHT                       = "BOUGHT";
    public const string HEROES_ENERGY                = "HEROES ENERGY";
    public const string DICE                         = "DICE";
    /// <summary>
    /// The value joins the words with an ampersand and no spaces. EREGISTER_VARIABLE.EVENTS_CHAMPS
    /// is the different string "events &amp; champs".
    /// </summary>
    public const string EVENTS_CHAMPS                = "EVENTS&CHAMPS";
    public const string INBOX                        = "INBOX";
    public const string DICE_MENU_CLICKED            = "DICE MENU CLICKED";
    public const string INBOX_MENU_CLICKED           = "INBOX MENU CLICKED";
    public const string ACHIEVEMENTS_MENU_CLICKED    = "ACHIEVEMENTS MENU CLICKED";
    public const string SKIN_EQUIPED                 = "SKIN EQUIPED";
    public const string HERO_STORY                   = "HERO STORY";
    public const string COIN_PACK_BOUGHT             = "COIN PACK BOUGHT";
    public const string DISCOUNT                     = "DISCOUNT";
    public const string HEROES_ENTER                 = "HEROES ENTER";
    public const string HEROES_EXIT                  = "HEROES EXIT";
    public const string PACK_BOUGHT                  = "PACK BOUGHT";
    public const string BONUS_CRYSTALS               = "BONUS CRYSTALS";
    public const string BONUS_COINS                  = "BONUS COINS";
    public const string FREE_ENTER                   = "FREE ENTER";
    public const string FREE_EXIT                    = "FREE EXIT";
    public const string OPTIONS_ENTER                = "OPTIONS ENTER";                                                
    public const string OPTIONS_EXIT                 = "OPTIONS EXIT";                                                
    public const string CLOSED                       = "CLOSED";
    public const string LEVEL_ID                     = "LEVEL ID";
    public const string COINS                        = "COINS";
    public const string PRIZE_AWARDED                = "PRIZE AWARDED";
    public const string PRIZE_VALUE                  = "PRIZE VALUE";
    public const string SCORE                        = "SCORE";
    public const string STARS                        = "STARS";
    public const string MULTIPLIER                   = "MULTIPLIER";
    public const string LEVEL_DURATION               = "LEVEL DURATION";
    /// <summary>
    /// Four colours, purple, blue, green and red, each get a SAVED entry here, four action entries
    /// below and a SPAWNED entry further down.
    /// </summary>
    public const string PURPLE_SAVED                 = "PURPLE SAVED";
    public const string BLUE_SAVED                   = "BLUE SAVED";
    public const string GREEN_SAVED                  = "GREEN SAVED";
    public const string RED_SAVED                    = "RED SAVED";
    /// <summary>
    /// Each colour has SMASH, SPLASH, SWIPE and MISSED, which gives sixteen action keys in colour
    /// order.
    /// </summary>
    public const string PURPLE_SMASH                 = "PURPLE SMASH";
    public const string PURPLE_SPLASH                = "PURPLE SPLASH";
    public const string PURPLE_SWIPE                 = "PURPLE SWIPE";
    public const string PURPLE_MISSED                = "PURPLE MISSED";
    public const string BLUE_SMASH                   = "BLUE SMASH";
    public const string BLUE_SPLASH                  = "BLUE SPLASH";
    public const string BLUE_SWIPE                   = "BLUE SWIPE";
    public const string BLUE_MISSED                  = "BLUE MISSED";
    public const string GREEN_SMASH                  = "GREEN SMASH";
    public const string GREEN_SPLASH                 = "GREEN SPLASH";
    public const string GREEN_SWIPE                  = "GREEN SWIPE";
    public const string GREEN_MISSED                 = "GREEN MISSED";
    public const string RED_SMASH                    = "RED SMASH";
    public const string RED_SPLASH                   = "RED SPLASH";
    public const string RED_SWIPE                    = "RED SWIPE";
    public const string RED_MISSED                   = "RED MISSED";    
    public const string BOSS_TYPE                    = "BOSS TYPE";
    public const string NUMBER_OF_SMASHES            = "NUMBER OF SMASHES";
    public const string PURPLE_SPAWNED               = "PURPLE SPAWNED";
    public const string BLUE_SPAWNED                 = "BLUE SPAWNED";
    public const string GREEN_SPAWNED                = "GREEN SPAWNED";
    public const string RED_SPAWNED                  = "RED SPAWNED";
    public const string FRIENDS_HIRED                = "FRIENDS HIRED";
    /// <summary>
    /// This value is the same string as EREGISTER_VARIABLE.COUNT and EREGISTER_VARIABLE.DEFAULT, so
    /// all three are equal.
    /// </summary>
    public const string COUNT                        = "COUNT";
    public const string PLAY_CLICKED                 = "PLAY CLICKED";
    /// <summary>
    /// The first and second failed-mission entries differ only in their leading word.
    /// </summary>
    public const string FIRST_MISSION_FAILED_TYPE    = "FIRST MISSION FAILED TYPE";
    public const string SECOND_MISSION_FAILED_TYPE   = "SECOND MISSION FAILED TYPE";
 }  

/// <summary>
/// Values here mix upper-case labels with lower-case phrases, and some carry a leading or trailing
/// space. String == in C# is case-sensitive and counts spaces, so each value must be used exactly
/// as written.
/// </summary>
public class EREGISTER_VARIABLE
{
    //TIME / COUNT / ERROR
    public const string TIMED                        = "TIMED";
    public const string ERROR                        = "ERROR";
    /// <summary>
    /// COUNT and DEFAULT further down hold the same string, so the two cannot be told apart by
    /// value.
    /// </summary>
    public const string COUNT                        = "COUNT";
 
    public const string MAIN_MENU                    = "MAIN MENU";
    public const string PRE_GAME                     = "PRE GAME";
    public const string EFFECTS                      = "EFFECTS";
    public const string VIBRATE                      = "VIBRATE";
    public const string SOCIAL                       = "SOCIAL";
    public const string GAME_SERVICES                = "GAME SERVICES";
    public const string LOGGING_IN                   = "LOGGING IN";
    public const string LOGGING_OUT                  = "LOGGING OUT";
    //TRUE/FALSE
    public const string TRUE                         = "TRUE";
    public const string FALSE                        = "FALSE";
    /// <summary>
    /// The value is "OS", and EREGISTER_ATTRIBUTE.OS is "a_os", so the two never compare equal.
    /// </summary>
    public const string OS                           = "OS";
    public const string DEVICE_MODEL                 = "DEVICE MODEL";
    public const string OFFLINE                      = "OFFLINE";
    /// <summary>
    /// SCORE, STARS, MULTIPLIER and LEVEL_DURATION hold the same strings as the entries with those
    /// names in EREGISTER_PARAMETER.
    /// </summary>
    public const string SCORE                        = "SCORE";
    public const string COINS_AWARDED                = "COINS AWARDED";
    public const string SPELL_SET                    = "SPELL SET";
    public const string STARS                        = "STARS";
    public const string MULTIPLIER                   = "MULTIPLIER";
    public const string MAX_HITS                     = "MAX HITS";
    /// <summary>
    /// The value appends COUNT to the identifier, as do SHI_SWIPES, UNICORN_MOUTHS and
    /// BOSS_ENEMIES_SPAWNED.
    /// </summary>
    public const string SWIPES                       = "SWIPES COUNT";
    public const string SHI_SWIPES                   = "SHI SWIPES COUNT";
    public const string UNICORN_MOUTHS               = "UNICORN MOUTHS COUNT";
    /// <summary>
    /// This value and several below begin with a space, so text joined in front of one keeps a
    /// separating space. Trimming the value changes the string.
    /// </summary>
    public const string ATTACKED_HERO                = " ATTACKED HERO";
    public const string BOSS_ENEMIES_SPAWNED         = "BOSS ENEMIES SPAWNED COUNT";
    public const string LEVEL_DURATION               = "LEVEL DURATION";
    public const string BLARGHINI_MISSED             = " BLARGHINI MISSED";
    public const string MOUTHS_TOUCHED               = " MOUTHS TOUCHED";
    public const string SMASHED                      = " SMASHED";
    public const string KILLED                       = " KILLED";
    public const string SPLASHED                     = " SPLASHED";
    public const string ANIMAL_SAVED                 = " ANIMAL SAVED";
    public const string BACKGROUND                   = "BACKGROUND";
    public const string BUTTON                       = "BUTTON";    
    public const string COINS                        = "COINS";
    public const string CRYSTALS                     = "CRYSTALS";
    public const string ENERGY                       = "ENERGY";
    /// <summary>
    /// DEFAULT is the string "COUNT", identical to COUNT above.
    /// </summary>
    public const string DEFAULT                      = "COUNT";
    public const string NA                           = "NA";
    /// <summary>
    /// From here on most values are lower case, so they do not equal the upper-case values of the
    /// same words in EREGISTER_PARAMETER.
    /// </summary>
    public const string MALE                         = "male";
    public const string FEMALE                       = "female";
    /// <summary>
    /// The trailing space is part of the value, as it is in HERO below, while REFILL carries a
    /// leading space instead.
    /// </summary>
    public const string NOTIF_BUTTON                 = "notif button ";
    public const string BACK_TO_GAME                 = "back to game";
    public const string HERO                         = "hero ";
    public const string REFILL                       = " refill";
    public const string VIDEO_CLICKED                = "video clicked";
    public const string BUY_ATTEMPT                  = "buy attempt";
    public const string ANDROID_BACK                 = "android back";
    /// <summary>
    /// DICE, INBOX and EVENTS_CHAMPS are lower-case strings, distinct from the upper-case values
    /// with the same names in EREGISTER_PARAMETER.
    /// </summary>
    public const string DICE                         = "dice";
    public const string INBOX                        = "inbox";
    public const string EVENTS_CHAMPS                = "events & champs";
    public const string DAILY_REWARDS                = "daily rewards";
    /// <summary>
    /// Several values are shortened forms of their identifiers: champ, achieve, and below vibr,
    /// lan, notif, cred and disc.
    /// </summary>
    public const string CHAMPIONSHIP                 = "champ";  
    public const string ACHIEVEMENTS                 = "achieve";  
    public const string CONNECT                      = "connect";  
    public const string EXIT                         = "exit";  
    public const string LEVEL_CLOSED                 = "level closed";  
    public const string SAVE_ME                      = "save me";  
    public const string CONTINUE_PLAY                = "continue play";
    public const string SOUND                        = "sound"; 
    public const string MUSIC                        = "music"; 
    public const string VIBRATION                    = "vibr"; 
    public const string LANGUAGE                     = "lan"; 
    public const string NOTIFICATIONS                = "notif"; 
    public const string CREDITS                      = "cred"; 
    public const string FB_LOGIN                     = "fb login"; 
    public const string STORE_LOGIN                  = "store login"; 
    public const string PROMO_CODES                  = "promo codes"; 
    public const string PROMO_CODE_ATTEMPT           = "promo code attempt"; 
    /// <summary>
    /// The value "lev unlocked" differs from EREGISTER_PARAMETER.LEVEL_UNLOCKED, which is "LEVEL
    /// UNLOCKED".
    /// </summary>
    public const string LEVEL_UNLOCKED               = "lev unlocked"; 
    public const string GOTO_MAP                     = "goto map"; 
    public const string RESTART                      = "restart"; 
    public const string PAUSE                        = "pause"; 
    public const string RESUME                       = "resume"; 
    public const string AD_WATCHED                   = "ad watched"; 
    public const string GO_BACK                      = "go back"; 
    public const string CHECK_RANKS                  = "check ranks"; 
    public const string GOTO_EVENT                   = "goto event"; 
    public const string SHARE_RESULT                 = "share result at fb"; 
    public const string CHANGE_HERO                  = "change hero"; 
    /// <summary>
    /// The two refill entries differ only in their last word, crystals or ad.
    /// </summary>
    public const string REFILL_WITH_CRYSTALS         = "refill with crystals"; 
    public const string REFILL_WITH_AD               = "refill with ad"; 
    public const string TUTORIAL_START               = "tutorial start"; 
    public const string ENERGY_POPUP_NEXT            = "energy popup next"; 
    public const string HERO_CHANGED                 = "hero changed"; 
    public const string TUTORIAL_COMPLETED           = "tutorial completed"; 
    public const string DISCOUNTS                    = "disc";
    public const string ATTEMPT_UNLOCK_HERO          = "attempt to unlock hero";
    public const string HERO_UNLOCKED                = "hero unlocked";
    /// <summary>
    /// Start, end and error form a set of three download values sharing the "download" prefix.
    /// </summary>
    public const string DOWNLOAD_START               = "download start";
    public const string DOWNLOAD_END                 = "download end";
    public const string DOWNLOAD_ERROR               = "download error";
    public const string DISCOUNTS_VIEWED             = "discounts viewed";
    public const string GOTO_STORE                   = "goto store";
}
