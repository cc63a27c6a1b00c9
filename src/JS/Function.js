function OpenWindow(strUrl, strName)
{
    window.open(strUrl, strName);
}

function VKType(strKey)
{
    document.querySelector("input[type=password]").value += strKey;
}
