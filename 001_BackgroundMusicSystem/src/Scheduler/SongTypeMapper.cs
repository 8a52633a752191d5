/*
 * A Dapper type handler that writes a SongStack into a parameter as JSON text and parses a value's
 * string form back into a SongStack.
 */
using BackgroundMusicSystem.Scheduler.Data;
using Dapper;
using Newtonsoft.Json;

namespace BackgroundMusicSystem.Scheduler;

public class SongTypeMapper : SqlMapper.TypeHandler<SongStack>
{
    public override void SetValue(System.Data.IDbDataParameter parameter, SongStack value)
    {
        parameter.Value = JsonConvert.SerializeObject(value);
    }

    public override SongStack Parse(object value)
    {
        return JsonConvert.DeserializeObject<SongStack>(value.ToString());
    }
}
