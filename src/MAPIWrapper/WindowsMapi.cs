namespace MAPIWrapper
{
}
