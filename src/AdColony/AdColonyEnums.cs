/*
 * Integer-backed enums describing AdColony user metadata, ad orientation, zone kind, in-app
 * purchase engagement and pub services notification and connection status. Each metadata enum puts
 * Unknown at 0, the default value of any enum field, so a value that is never set reads as
 * Unknown. The two [Flags] enums use separate bits, so their members can be combined with bitwise
 * OR.
 */
using System;

namespace AdColony{
    public enum AdMetadataEducationLevelType : int
    {
        Unknown = 0,
        GradeSchool = 1,
        SomeHighSchool = 2,
        HighSchool = 3,
        SomeCollege = 4,
        AssociateDegree = 5,
        BachelorDegree = 6,
        GraduateDegree = 7,
    }
}

namespace AdColony {
    public enum AdMetadataGenderType : int
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}

namespace AdColony {
    public enum AdMetadataMaritalStatusType : int
    {
        Unknown = 0,
        Single = 1,
        Married = 2,
    }
}


namespace AdColony {
	public enum AdOrientationType: int 
    { 
		AdColonyOrientationPortrait = 0, 
		AdColonyOrientationLandscape = 1, 
		AdColonyOrientationAll = 2, 
	}
}

namespace AdColony {
	public enum AdZoneType: int 
    {  
		AdColonyZoneTypeInterstitial = 0, // Displays a full screen video ad
		AdColonyZoneTypeBanner = 1,       // Displays a small banner at the top or bottom of the device screen
		AdColonyZoneTypeNative = 2,       // See: adcolony.com/integrations/native
	}
}

namespace AdColony {
    public enum AdsIAPEngagementType : int
    {
        AdColonyIAPEngagementEndCard = 0,
        AdColonyIAPEngagementOverlay = 1,
    }
}

namespace AdColony {
    /// <summary>
    /// Toast and Modal are separate bits, so Toast | Modal gives 3 and None (0) means neither is
    /// set.
    /// </summary>
    [Flags]
    public enum PubServicesNotificationType : int
    {
        None = 0,
        Toast = 1,
        Modal = 2,
    }
}

namespace AdColony {
    /// <summary>
    /// The powers of two combine, for example Badge | Alert = 1 + 4 = 5; test each bit with HasFlag
    /// or a bitwise AND.
    /// </summary>
    [Flags]
    public enum PubServicesPushNotificationType : int
    {
        None = 0,
        Badge = 1,
        Sound = 2,
        Alert = 4,
    }
}

namespace AdColony {
    public enum PubServicesStatusType : int
    {
        Unknown = 0,
        Unavailable = 1,
        Connecting = 2,
        Available = 3,
        Invisible = 4,
        Maintenance = 5,
        Disabled = 6,
        Banned = 7,
    }
}
