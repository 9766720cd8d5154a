<%@ Page Language="C#" Inherits="Authentication_LogOut" %>
