/// <summary>
/// JSON envelope for socket messages, signed with MD5. Pack signs the body, timestamp, proId,
/// session and client token. UnPack recomputes the hash over the body, tp, proId and the server
/// token, with no session, and returns the body only on a match.
/// </summary>
public class RequestProtoStruct
{
    public long tp { get; set; }
    public string sign { get; set; }
    public int proId { get; set; }
    public string session { get; set; }//req
    public string body { get; set; }
}
public class ResponseProtoStruct
{
    public long tp { get; set; }
    public string sign { get; set; }
    public int proId { get; set; }
    public string body { get; set; }
}

public static class PackProto
{
    public static string Pack(string stream, int proId, string session,string ClientToken)
    {
        long tp = TimeHelper.ClientNowSeconds();
        int id = proId;
        // The fields are concatenated with no separators, so the order must match what the server
        // checks.
        string sign = MD5Helper.StringMD5(stream + tp.ToString() + id.ToString() + session + ClientToken);
        RequestProtoStruct st = new RequestProtoStruct
        {
            tp = tp,
            proId = id,
            session = session,
            sign = sign,
            body = stream,
        };

        return JsonHelper.ToJson(st);
    }

    public static string UnPack(ResponseProtoStruct proto, string SvrToken)
    {
        string json = proto.body;
        string sign = MD5Helper.StringMD5(json + proto.tp.ToString() + proto.proId.ToString() + SvrToken);
        // On a mismatch it returns null instead of throwing; callers treat null as rejection.
        if(sign != proto.sign)
        {
            return null;
        }

        return json;
    }
}
