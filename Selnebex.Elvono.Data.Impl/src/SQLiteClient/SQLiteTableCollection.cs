namespace Selnebex.Elvono.Data.Impl.SQLiteClient
{

}
