<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.PopCal" %>

