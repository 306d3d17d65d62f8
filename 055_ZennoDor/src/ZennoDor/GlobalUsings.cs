global using Map.Extensions.SerializationConverters;
