namespace WebIndex
{
}
