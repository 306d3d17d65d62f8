using ZennoDor.UI.SchemeUserRightsManager;

using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

/// <summary>
/// Секция схемы в дереве
/// </summary>
internal class SchemeSectionNode : SchemeNode, ITreelikeScheme
{
    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="T:SchemeSectionNode"/>.
    /// </summary>
    /// <param name="schemeId">ID схемы</param>
    /// <param name="section">Секция</param>
    public SchemeSectionNode(Guid schemeId, SchemeSection section)
    {
        SchemeId = schemeId;

        Id = section.Id;
        SectionType = section.SectionType;
        Name = section.Name;
        ParentId = section.ParentId;
    }

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="T:SchemeSectionNode"/>.
    /// </summary>
    /// <param name="schemeId">ID схемы</param>
    /// <param name="section">Секция</param>
    public SchemeSectionNode(Guid schemeId, SchemeSectionNode section)
    {
        SchemeId = schemeId;

        Id = section.Id;
        SectionType = section.SectionType;
        Name = section.Name;
        ParentId = section.ParentId;
    }

    /// <summary>
    /// Добавить дочерний узел
    /// </summary>
    /// <param name="section">Секция</param>
    internal void AddChild(SchemeSectionNode section)
    {
        section.Parent = this;

        _children.Add(section);
    }

    /// <summary>
    /// Получить права
    /// </summary>
    public IEnumerable<UserRight> EnumerateRights()
    {

        foreach (UserRight item in Rights)
        {
            yield return item;
        }
    }
    /// <summary>
    /// Установить значение прав
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <param name="stateAdvanced">Состояние права.</param>
    /// <returns>Текущая схема пользовательских прав на схему</returns>
    public ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced stateAdvanced)
    {
        SchemeItemRightsHolderImplements.SetRight(Rights, rightType, stateAdvanced);

        return this;
    }

    /// <summary>
    /// Разрешить права
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <returns>Текущая схема пользовательских прав на схему</returns>
    public ITreelikeScheme Allow(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Allow);
    }

    /// <summary>
    /// Запретить права
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <returns>Текущая схема пользовательских прав на схему</returns>
    public ITreelikeScheme Forbid(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Forbidden);
    }

    /// <summary>
    /// Наследовать права
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <returns>Текущая схема пользовательских прав на схему</returns>
    public ITreelikeScheme Inherit(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Inherit);
    }

    /// <summary>
    /// ID схемы
    /// </summary>
    public Guid SchemeId { get; }

    /// <summary>
    /// ID записи
    /// </summary>
    public Guid Id { get; }

    /// <summary>
    /// Тип секции
    /// </summary>
    public SectionType SectionType { get; }

    /// <summary>
    /// Имя секции
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// ID родительской записи
    /// </summary>
    public Guid ParentId { get; }

    /// <summary>
    /// Родительская секция
    /// </summary>
    public ITreelikeScheme? Parent { get; internal set; }

    /// <summary>
    /// Дочерние секции
    /// </summary>
    public ReadOnlyCollection<SchemeSectionNode> Children
    {
        get
        {
            return _children.AsReadOnly();
        }
    }

    /// <summary>
    /// Права
    /// </summary>
    public UserRightList Rights
    {
        get
        {
            return _rights;
        }

        set
        {
            _rights = value;
        }
    }

    /// <summary>
    /// Присвоенность для прав и дочерних секций
    /// </summary>
    public RightAssignedState HasAssignedRights
    {
        get
        {
            RightAssignedState state = RightAssignedState.None;

            // Если есть присвоенные право, то помечаем этот узел как присвоенный
            if (Rights.Any())
            {
                state |= RightAssignedState.Assigned;
            }

            // Если есть присвоенные дочерние узлы, помечаем этот узел как присвоенный дочерний
            if (Children.Any(x => x.HasAssignedRights != RightAssignedState.None))
            {
                state |= RightAssignedState.AssignedChild;
            }

            return state;
        }
    }

    /// <summary>
    /// Дочерние секции
    /// </summary>
    private readonly List<SchemeSectionNode> _children = new List<SchemeSectionNode>();

    /// <summary>
    /// Права
    /// </summary>
    private UserRightList _rights = new UserRightList();
}
