// Stand-in for the phone platform's analytics plug-ins (DataTrack, MessageBU): each event is written to the log.
public static class DataTrack
{
    public static void FishingCast(string placeUID, string mode) { Track("FishingCast", placeUID, mode); }

    public static void FishingCatched(string placeUID, string mode, string baitedType, string baitedUID) { Track("FishingCatched", placeUID, mode, baitedType, baitedUID); }

    public static void FishingFailed(string placeUID, string mode, string reason, string baitedUID) { Track("FishingFailed", placeUID, mode, reason, baitedUID); }

    public static void LureBuy(string from) { Track("LureBuy", from); }

    public static void DurPropBuyRepair(string kind) { Track("DurPropBuyRepair", kind); }

    public static void TutorialStart(string step) { Track("TutorialStart", step); }

    public static void TutorialComplete(string step) { Track("TutorialComplete", step); }

    internal static void Track(string name, params string[] values) { _.Log("track " + name + ": " + string.Join(", ", values)); }
}

public static class MessageBU
{
    public static void Buybucks(string item, string price, string count, string extra) { DataTrack.Track("Buybucks", item, price, count, extra); }
}
